/*
 * On the first trigger entry, hides front and back at once. After waittime seconds it hides
 * thesetoo and thing1 and shows thing2, swapping one set of scene objects for another.
 */
using System.Collections;
using UnityEngine;

public class WaitRemoveObject : MonoBehaviour
{
    public GameObject thing1;
    public GameObject thing2;
    public GameObject thesetoo;
    public int waittime;
    public GameObject front;
    public GameObject back;
    public bool alreadyPlayed;
    private void Start()
    {

    }

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            front.SetActive(false);
            back.SetActive(false);
            // Set before the coroutine starts, so entries during the wait are ignored.
            alreadyPlayed = true;
            StartCoroutine(gogogowinka());
        }
    }
    IEnumerator gogogowinka()
    {
        yield return new WaitForSeconds(waittime);
        thesetoo.SetActive(false);
        thing1.SetActive(false);
        thing2.SetActive(true);

    }

}
