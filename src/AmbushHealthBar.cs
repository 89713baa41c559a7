/*
 * Mirrors a health value onto a UI slider. On start it stores the active scene's name under the
 * PlayerPrefs key "PreviousScene" so that it can be read later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Steamworks.Data;

public class AmbushHealthBar : MonoBehaviour
{
    public Slider slider;

    public const string InvincibleKey = "Invincible";
    public const string OneHitKey = "OneHit";

    void Start()
    {
        PlayerPrefs.SetString("PreviousScene", SceneManager.GetActiveScene().name);
    }

    public void SetMaxHealth(int health)
    {
        // The maximum is set before the value so the new value isn't clamped to the old maximum.
        slider.maxValue = health;
        slider.value = health;
    }

    public void SetHealth(int health)
    {
        slider.value = health;
    }

    private void Update()
    {
        if(slider.value < 1f)
        {
            print("gulp");
        }
    }
}
