using System.Collections.Generic;
using UnityEngine;
using TMPro;

/// <summary>
/// Counts shot collectible signs and saves both the total and each sign's own collected state in
/// PlayerPrefs.
/// </summary>
public class SebinkaSigns : MonoBehaviour
{
    public const string SIGNS_SHOT_KEY = "SignsShot"; // Key for PlayerPrefs
    public int signsShot;
    public AudioSource soundeffect;
    [SerializeField] private string CollectibleScreen = "CollectibleScreen";

    [SerializeField] private TextMeshProUGUI Text;
    public List<GameObject> signObjects; // List to hold all the sign objects
    [SerializeField] private Animator TextThing;
    private bool[] isCollected; // Array to track the collection status of each sign object

    private void Start()
    {
        // Load the value of signsShot when the game starts
        signsShot = PlayerPrefs.GetInt(SIGNS_SHOT_KEY, 0);
        print(signsShot);
        // Overwritten in the first Update with the saved count over a fixed 6.
        Text.text = "0 / " + signObjects.Count.ToString();
        isCollected = new bool[signObjects.Count];
        for (int i = 0; i < signObjects.Count; i++)
        {
            // The key includes the scene name so signs with the same object name in other levels
            // keep separate states.
            string uniqueKey = "CollectibleState_" + signObjects[i].name + "_" + Application.loadedLevelName;
            isCollected[i] = PlayerPrefs.GetInt(uniqueKey, 0) == 1;

            if (isCollected[i])
            {
                signObjects[i].SetActive(false);
            }
        }
    }

    // Function to increment signsShot and save the value to PlayerPrefs
    public void IncreaseSignsShot(GameObject sign)
    {
        // Check if the signObjects list is not empty
        if (signObjects.Count == 0)
        {
            return;
        }

        // Check if there are any remaining non-collected sign objects
        for (int i = 0; i < signObjects.Count; i++)
        {
            // Marks the sign that was shot; does nothing if it is already collected.
            if (!isCollected[i] && signObjects[i] == sign)
            {
                soundeffect.Play();
                signsShot++;
                PlayerPrefs.SetInt(SIGNS_SHOT_KEY, signsShot);
                PlayerPrefs.Save();
                print(signsShot);
                TextThing.Play(CollectibleScreen, 0, 0f);
                string uniqueKey = "CollectibleState_" + signObjects[i].name + "_" + Application.loadedLevelName;
                PlayerPrefs.SetInt(uniqueKey, 1);
                PlayerPrefs.Save();
                isCollected[i] = true;
                break;
            }
        }
    }

    // Function to reset signsShot and save the value to PlayerPrefs
    public void ResetSignsShot()
    {
        signsShot = 0;
        PlayerPrefs.SetInt(SIGNS_SHOT_KEY, signsShot);
        PlayerPrefs.Save();
    }

    // Function to get the current value of signsShot
    public int GetSignsShotCount()
    {
        return signsShot;
    }

    private void Update()
    {
        // The total is fixed at 6 whatever the list size.
        Text.text = signsShot.ToString() + " / 6";

        // Requires exactly 6; while it holds, the achievement trigger and the save repeat every
        // frame.
        if (signsShot == 6)
        {
            Steamworks.Data.Achievement liberatorAchievement = new Steamworks.Data.Achievement("ACH_LIBERATOR");
            liberatorAchievement.Trigger(true);
            PlayerPrefs.SetInt("InvincibilityUnlocked", 1);
            PlayerPrefs.Save();
        }
    }
}
