/*
 * Follows the same damage flow as BulletDamage but matches the player object named FirstPerson-AIO
 * (1).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks.Data;

public class BulletDamageAmmoRoom : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;
    public int damagenumber;

    public void OnCollisionEnter(Collision hit)
    {
        if (hit.gameObject.name == "FirstPerson-AIO (1)")
        {
            TakeDamage(damagenumber);
            Damage.Play();
        }
    }

    public void TakeDamage(int damage)
    {
        // Slider clamps its value to its range. With minValue 0, health 25 and damagenumber 10,
        // the third hit lands at 0, which unlocks the achievement and reloads the scene.
        healthBar.value -= damage;
        if (healthBar.value <= 0)
        {
            var achievement = new Achievement("ACH_BAD");
            achievement.Trigger(true);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

    }
}
