/*
 * Damageable target that keeps health as a float, mirrors it to a slider and, when health reaches
 * 0 or below, shows a cutscene while hiding the player, canvas, music and itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class FourTwoEightTarget : MonoBehaviour, IDamageable
{
    public float startingHealth = 1500f;
    public float currentHealth;
    private bool isDead;
    public string objectType = "Bean";
    public Slider slider;
    public GameObject cutscene;
    public GameObject player;
    public GameObject canvas;
    public GameObject itself;
    public GameObject music;

    private void Start()
    {
        currentHealth = startingHealth;
    }

    public void TakeDamage(float amount)
    {
        if (isDead)
            return;

        currentHealth -= amount;
        // The slider gets raw health, so with the default 1500 its max value has to be 1500 for a
        // full bar.
        slider.value = currentHealth;
        if (currentHealth <= 0f)
        {
            Die();
        }
    }

    private void Die()
    {
        // Only the default type Bean has a death effect; any other objectType reaches zero health
        // with no change.
        if (objectType == "Bean") 
        {
            cutscene.SetActive(true);
            player.SetActive(false);
            canvas.SetActive(false);
            music.SetActive(false);
            itself.SetActive(false);
        }
    }
}
