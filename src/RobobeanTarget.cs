/*
 * Holds the boss's health as an IDamageable. Each hit lowers the health, mirrors it to the slider
 * and plays a hit sound. The first time health reaches zero or below, a "Bean" object calls the
 * boss's EndPhase.
 */
using UnityEngine;
using UnityEngine.UI;

public class RobobeanTarget : MonoBehaviour, IDamageable
{
    public float startingHealth = 800f;
    public float currentHealth;
    public string objectType = "Bean";
    private bool isDead;

    public Slider slider;
    public AudioSource hitNoise;

    public GameObject roboBean;
    public RobobeanBoss bossScript;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = startingHealth;
    }

    public void TakeDamage(float amount)
    {
        if (isDead)
            return;
        // Starting at 800, shots of 10 need 80 hits, or 40 hits at 20 damage.
        currentHealth -= amount;
        slider.value = currentHealth;
        hitNoise.Play();
        if (currentHealth <= 0f)
            Die();
    }

    void Die()
    {
        if (objectType == "Bean")
        {
            if(isDead == false)
            {
                bossScript.EndPhase();
                isDead = true;
            }
        }
    }
}
