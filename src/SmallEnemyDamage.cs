/*
 * Lowers a health slider by 5 and plays a damage sound whenever this object collides with an
 * object named exactly "FirstPerson-AIO".
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallEnemyDamage : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;

    public void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.name == "FirstPerson-AIO")
        {
            TakeDamage(5);
            Damage.Play();
        }
    }

    public void TakeDamage(int damage)
    {
        healthBar.value -= damage;
    }
}
