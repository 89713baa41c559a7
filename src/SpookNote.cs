/*
 * Opens a note on E when the player looks at this object, and closes it on the next E from
 * anywhere. Opening freezes scaled time and shows bean and Note. Closing sets the time scale back
 * to 1 and hides only Note.
 */
using UnityEngine;

public class SpookNote : MonoBehaviour
{
    public GameObject Note;
    public bool isopen;
    public AudioSource grabnoise;
    public GameObject bean;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (!isopen)
            {
                // Raycast from the center of the screen
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
                {
                    // Check if the hit object has the SpookNote script
                    if (hit.collider.gameObject == gameObject)
                    {
                        Time.timeScale = 0f;
                        bean.SetActive(true);
                        Note.SetActive(true);
                        isopen = true;
                        grabnoise.Play();
                    }
                }
            }
            else if (isopen)
            {
                Time.timeScale = 1f;
                Note.SetActive(false);
                isopen = false;
            }
        }
    }
}
