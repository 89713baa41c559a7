/*
 * Gives a destructible target health that other code lowers through IDamageable.TakeDamage. Each
 * hit plays a break sound. At zero, Die unlocks a Steam achievement and turns off the music, the
 * UI, the blocker and the object itself.
 */
using Steamworks.Data;
using UnityEngine;
using UnityEngine.UI;

public class BeanstwoodHealth : MonoBehaviour, IDamageable
{
    public float startingHealth = 1500f;
    public float currentHealth;
    private bool isDead;
    public AudioSource breaksound;
    public GameObject music;
    public GameObject beanstwood;
    public GameObject UIStuff;
    public Slider slider;
    public GameObject blocker;

    private void Start()
    {
        currentHealth = startingHealth;
    }

    public void TakeDamage(float amount)
    {
        if (isDead)
        {
            return;
        }

        currentHealth -= amount;
        // The slider is lowered by the same amount rather than set from currentHealth, so it
        // tracks health only if it also starts at startingHealth.
        slider.value -= amount;

        breaksound.Play();
        if (currentHealth <= 0)
        {
            Die();
        }
    }

    private void Die()
        {
        var achievement = new Achievement("ACH_ALLDOWNBUTNINE");
        achievement.Trigger(true);
            music.SetActive(false);
            UIStuff.SetActive(false);
            isDead = true;
            blocker.SetActive(false);
            beanstwood.SetActive(false);
        }
}
