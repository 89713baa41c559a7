using UnityEngine;
using UnityEngine.UI;

public class OneHitToggle : MonoBehaviour
{
    public Toggle OneHitToggler;
    public const string OneHitKey = "OneHit";

    private void Start()
    {
        // Set the toggle state based on the saved value
        OneHitToggler.isOn = PlayerPrefs.GetInt(OneHitKey, 0) == 1;
        // isOn is set before the listener is added, so loading the saved value does not write it
        // straight back.
        OneHitToggler.onValueChanged.AddListener(OnToggleValueChanged);
    }

    private void OnToggleValueChanged(bool isOn)
    {
        // Save the toggle state
        int value = isOn ? 1 : 0;
        // There is no Save call here; the value reaches disk when Unity next flushes PlayerPrefs,
        // such as on a normal quit.
        PlayerPrefs.SetInt(OneHitKey, value);

        // Update the behavior based on the toggle state
        UpdateHitState(isOn);
    }

    private void UpdateHitState(bool isOn)
    {
        if (isOn)
        {
            // One hit is enabled
            Debug.Log("One hit !!!");
        }
        else
        {
            // One hit is disabled
            Debug.Log("Not one hit !!!");
        }
    }
}
