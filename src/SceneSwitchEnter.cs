/*
 * As soon as the object starts, shows the loading object and loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitchEnter : MonoBehaviour
{
    public GameObject Loading;
    void Start()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
