/*
 * On every trigger entry, shows the loading object and loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneSwitch : MonoBehaviour
{
    public GameObject Loading;
    void OnTriggerEnter()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
}
