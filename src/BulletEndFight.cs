/*
 * Deals a fixed 20 damage to the slider when this object hits FirstPerson-AIO (1). Once the bar is
 * at 20 or below, it unlocks a Steam achievement and enables endfight instead of reloading the
 * scene.
 */
using Steamworks.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BulletEndFight : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;
    public GameObject endfight;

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
        // The threshold is 20, not 0: starting from 100, the fourth hit leaves 20 and ends the
        // fight.
        if (healthBar.value <= 20)
        {
            var achievement = new Achievement("ACH_CLONECONTENTION");
            achievement.Trigger(true);
            endfight.SetActive(true);
        }

    }
}
