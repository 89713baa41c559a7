/*
 * Lowers healthBar by 20 and plays a sound when it collides with an object named exactly
 * FirstPerson-AIO, then ignores hits for 2 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class EnemyDamage : MonoBehaviour
{
    public GameObject Enemy;
    public AudioSource Damage;
    public Slider healthBar;
    public bool damageable = true;

    public void OnCollisionEnter(Collision hit)
    {
        // The name must match exactly, so a renamed or numbered copy of the player is not hurt.
        if (damageable && hit.gameObject.name == "FirstPerson-AIO")
        {
            TakeDamage(20);
            Damage.Play();
            damageable = false;
            StartCoroutine(DamageEnum());
        }
    }

    public void TakeDamage(int damage)
    {
        // The Slider clamps value to its minimum, so health cannot go below it.
        healthBar.value -= damage;
    }

    IEnumerator DamageEnum()
    {
        yield return new WaitForSeconds(2f);
        damageable = true;
    }
}
