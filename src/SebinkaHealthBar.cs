/*
 * Holds the boss's hit points from startingHealth and takes each hit off both currentHealth and
 * the slider. It plays breaksound, and once health reaches zero it marks the boss dead and ignores
 * later hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class SebinkaHealthBar : MonoBehaviour, IDamageable
{
    public float currentHealth;
    public float startingHealth = 4000;
    private bool isDead;
    public AudioSource breaksound;

    public Slider slider;

    private void Start()
    {
        currentHealth = startingHealth;
    }

    public void TakeDamage(float amount)
    {
        if (isDead) return;
        // currentHealth falls with the slider, so death registers once it reaches zero.
        currentHealth -= amount;
        // A relative change, so the slider matches currentHealth only if both start from the same
        // value.
        slider.value -= amount;
        breaksound.Play();
        if (currentHealth <= 0)
        {
            Die();
        }
    }

    private void Die()
    {
        if (!isDead)
        {
            isDead = true;
        }
    }
}
