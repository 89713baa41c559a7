/*
 * Shows player health on a slider and each frame applies the invincible and one-hit PlayerPrefs
 * flags, loading DeathScreen once the value drops below 1. The scene name is saved as
 * PreviousScene at start and before the death load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HealthBar : MonoBehaviour
{
    public Slider slider;
    public const string InvincibleKey = "Invincible";
    public const string OneHitKey = "OneHit";

    private void Start()
    {
        PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
    }

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }
    public void SetHealth(int health)
    {
        slider.value = health;
    }

    private void Update()
    {
        if (PlayerPrefs.GetInt(InvincibleKey) == 1)
        {
            if (slider.value < 100)
            {
                slider.value = 100;
            }
        }

        // With both flags on, invincible first raises the value to 100 and one-hit then lowers it
        // to 1, so the bar sits at 1 without dying.
        if (PlayerPrefs.GetInt(OneHitKey) == 1)
        {
            if (slider.value > 1)
            {
                slider.value = 1;
            }
        }

        if (slider.value < 1)
        {
            PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
            SceneManager.LoadScene("DeathScreen");
        }
    }
}
