/*
 * Takes 20 from healthBar and plays a sound on every collision with the object named
 * FirstPerson-AIO (1), with no cooldown between hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyDamage2 : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;

    public void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.name == "FirstPerson-AIO (1)")
        {
            TakeDamage(20);
            Damage.Play();
        }
    }

    public void TakeDamage(int damage)
    {
        healthBar.value -= damage;
    }
}
