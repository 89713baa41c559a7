/*
 * Loads the scene named "Menu" as soon as the object starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitchEnter1 : MonoBehaviour
{
    void Start()
    {
        SceneManager.LoadScene("Menu");
    }
}
