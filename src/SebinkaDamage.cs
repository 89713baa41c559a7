/*
 * Takes each hit off currentHealth, copies the result straight into the slider, and flags death
 * once it reaches zero, after which hits are ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class SebinkaDamage : MonoBehaviour, IDamageable
{

    public float currentHealth;
    public bool isDead;
    public Slider slider;

    public void TakeDamage(float amount)
    {
        if (isDead) return;

        currentHealth -= amount;
        slider.value = currentHealth;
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
