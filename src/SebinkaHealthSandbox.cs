using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same as SebinkaHealthBar, except that death destroys this object.
/// </summary>
public class SebinkaHealthSandbox : MonoBehaviour, IDamageable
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
        // Only the slider is reduced; currentHealth is left at its starting value.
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
            Destroy(gameObject);
        }
    }
}
