/*
 * On trigger entry, waits waittime seconds and then deactivates thing1. alreadyPlayed is only read
 * here, so each entry starts another delayed deactivation unless the flag is set in the Inspector.
 */
using System.Collections;
using UnityEngine;

public class WaitRemove : MonoBehaviour
{
    public GameObject thing1;
    public int waittime;
    public bool alreadyPlayed;
    private void Start()
    {

    }

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(gogogowinka());
        }
    }
    IEnumerator gogogowinka()
    {
        yield return new WaitForSeconds(waittime);
        thing1.SetActive(false);

    }

}
