/*
 * Sets a slider's maximum and current value to represent health, with no death check.
 */
using UnityEngine;
using UnityEngine.UI;

public class HealthBarInfinite : MonoBehaviour
{
    public Slider slider;

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }
    public void SetHealth(int health)
    {
        slider.value = health;
    }
}
