/*
 * Polls three public card flags every frame. Each flag turns its red light off and its green light
 * on. Once all three are set, the fake door is swapped for the real one a single time.
 */
using UnityEngine;

public class KeyCardsManager : MonoBehaviour
{
    /// <summary>
    /// These flags are only read here, so other components must set them to true.
    /// </summary>
    public bool gotcard1;
    public bool gotcard2;
    public bool gotcard3;

    public GameObject greenlight1;
    public GameObject redLight1;

    public GameObject greenlight2;
    public GameObject redLight2;

    public GameObject greenlight3;
    public GameObject redLight3;
    [SerializeField] string securitydoor = "securitydoor";
    public GameObject fakedoor;
    public GameObject realdoor;
    [SerializeField] private Animator DoorAnimator;

    public AudioSource doornoise;
    private bool doorOpened;
    // Update is called once per frame
    void Update()
    {
        if (gotcard1 == true)
        {
            redLight1.SetActive(false);
            greenlight1.SetActive(true);
        }

        if (gotcard2 == true)
        {
            redLight2.SetActive(false);
            greenlight2.SetActive(true);
        }

        if (gotcard3 == true)
        {
            redLight3.SetActive(false);
            greenlight3.SetActive(true);
        }

        // doorOpened makes the swap and the sound happen once, even though Update keeps finding
        // all three flags true.
        if (gotcard1 == true && gotcard2 == true && gotcard3 == true && doorOpened == false)
        {
            doorOpened = true;
            fakedoor.SetActive(false);
            realdoor.SetActive(true);
            doornoise.Play();
        }
    }
}
