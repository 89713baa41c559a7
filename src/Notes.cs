using UnityEngine;

public class Notes : MonoBehaviour
{
    public GameObject Note;
    public bool isopen;

    public AudioSource grabnoise;
    /// <summary>
    /// Input is still read while timeScale is 0, so E can close the note. Camera.main needs a
    /// camera tagged MainCamera.
    /// </summary>
    void Update()
    {

        // Every instance raycasts on E, and the hit check lets only the note under the crosshair
        // open. Closing needs no aim.
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (isopen == false)
            {
                RaycastHit hit;
                if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit))
                {
                    // Check if the hit object is the one that has the script attached to it
                    if (hit.collider.gameObject == gameObject)
                    {
                        Time.timeScale = 0f; //set timescale to zero
                        Note.SetActive(true);
                        isopen = true;
                        grabnoise.Play();
                    }
                }
            }
            else if (isopen == true)
            {
                Time.timeScale = 1f; //set timescale back to one
                Note.SetActive(false);
                isopen = false;

            }
        }
    }
}
