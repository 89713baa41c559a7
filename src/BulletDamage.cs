/*
 * Applies damagenumber to the player's health slider when this object collides with an object
 * named FirstPerson-AIO. At zero or below, it unlocks a Steam achievement and reloads the current
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Steamworks.Data;

public class BulletDamage : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;
    public int damagenumber;

    public void OnCollisionEnter(Collision hit)
    {
        // The player is matched by exact GameObject name, so renaming that object stops all
        // damage.
        if (hit.gameObject.name == "FirstPerson-AIO")
        {
            TakeDamage(damagenumber);
            Damage.Play();
        }
    }

    public void TakeDamage(int damage)
    {
        healthBar.value -= damage;
        if (healthBar.value <= 0)
        {
            var achievement = new Achievement("ACH_BAD");
            achievement.Trigger(true);
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }

    }
}
