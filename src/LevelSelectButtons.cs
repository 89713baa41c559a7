using UnityEngine;
using UnityEngine.UI;

public class LevelSelectButtons : MonoBehaviour
{
    public GameObject button1;
    public GameObject fakeButton1;

    public GameObject button2;
    public GameObject fakeButton2;

    public GameObject button3;
    public GameObject fakeButton3;

    public GameObject button4;
    public GameObject fakeButton4;

    public GameObject button5;
    public GameObject fakeButton5;

    public GameObject button6;
    public GameObject fakeButton6;

    public GameObject button7;
    public GameObject fakeButton7;

    public GameObject button8;
    public GameObject fakeButton8;

    public GameObject button9;
    public GameObject fakeButton9;

    /// <summary>
    /// Runs once when the menu loads, so unlocks saved later only show after the scene reloads.
    /// </summary>
    private void Start()
    {
        SetButtonState(1, button1, fakeButton1);
        SetButtonState(2, button2, fakeButton2);
        SetButtonState(3, button3, fakeButton3);
        SetButtonState(4, button4, fakeButton4);
        SetButtonState(5, button5, fakeButton5);
        SetButtonState(6, button6, fakeButton6);
        SetButtonState(7, button7, fakeButton7);
        SetButtonState(8, button8, fakeButton8);
        SetButtonState(9, button9, fakeButton9);
    }

    /// <summary>
    /// Builds the same key that LevelUnlocker writes. For example, level 3 reads "Level3Unlocked",
    /// and the level counts as unlocked only when that value is 1.
    /// </summary>
    private void SetButtonState(int level, GameObject button, GameObject fakeButton)
    {
        // Missing keys default to 0, so levels never unlocked stay locked.
        bool unlocked = PlayerPrefs.GetInt("Level" + level.ToString() + "Unlocked", 0) == 1;
        button.SetActive(unlocked);
        fakeButton.SetActive(!unlocked);
    }

   
}
