using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The count is shared across all levels under one key and by every collectible in the scene, while
/// collected state is saved per object name and scene.
/// </summary>
public class LilJerrs : MonoBehaviour
{
    public const string JERRS_SHOT_KEY = "JerrsShot";
    public static int jerrsShot;
    public AudioSource soundeffect;
    [SerializeField] private TextMeshProUGUI Text;
    [SerializeField] string CollectibleScreen = "CollectibleScreen";
    public GameObject collectibleObject; // Reference to the collectible object

    private string collectibleStateKey;
    [SerializeField] private Animator TextThing;

    private bool isCollected;

    void Start()
    {
        // Load the saved value of JerrsShot from PlayerPrefs
        jerrsShot = PlayerPrefs.GetInt(JERRS_SHOT_KEY, 0);
        print(jerrsShot);
        Text.text = ("0" + " / 9");

        // Generate a unique key based on the collectible object and level
        string levelKey = Application.loadedLevelName;
        // Two collectibles with the same name in one scene share this key, so collecting one hides
        // the other on the next load.
        collectibleStateKey = "CollectibleState_" + gameObject.name + "_" + levelKey;

        // Check if the collectible object is already collected
        isCollected = PlayerPrefs.GetInt(collectibleStateKey, 0) == 1;

        // Disable the collectible object if it's already collected
        if (isCollected)
        {
            collectibleObject.SetActive(false);
        }
    }

    public void IncreaseJerrsShot()
    {
        if (!isCollected)
        {
            soundeffect.Play();
            // The guard and the saved flag together keep each collectible from counting twice,
            // even across sessions.
            jerrsShot++;
            PlayerPrefs.SetInt(JERRS_SHOT_KEY, jerrsShot);
            PlayerPrefs.Save();
            print(jerrsShot);

            // Play the text animation
            TextThing.Play(CollectibleScreen, 0, 0f);

            // Save the collectible object's state as collected
            PlayerPrefs.SetInt(collectibleStateKey, 1);
            PlayerPrefs.Save();
            isCollected = true;
        }
    }

    /// <summary>
    /// Clears only the shared count. The per-object keys stay at 1, so collected objects remain
    /// hidden.
    /// </summary>
    public void ResetJerrsShot()
    {
        jerrsShot = 0;
        PlayerPrefs.SetInt(JERRS_SHOT_KEY, jerrsShot);
        PlayerPrefs.Save();
    }

    public int GetJerrsShotCount()
    {
        return jerrsShot;
    }

    private void Update()
    {
        Text.text = (jerrsShot.ToString() + " / 9");

        // Reaching 9 triggers the achievement and writes GoldGunsUnlocked on every frame the count
        // stays at 9.
        if (jerrsShot == 9)
        {
            Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_ACUTE");
            achievement.Trigger(true);
            PlayerPrefs.SetInt("GoldGunsUnlocked", 1);
            PlayerPrefs.Save();
        }
    }
}
