using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Like SebinkaHealthBar, except that currentHealth falls with each hit and death destroys this
/// object.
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
        // currentHealth falls with the slider, so the sandbox boss dies once it reaches zero.
        currentHealth -= amount;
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
