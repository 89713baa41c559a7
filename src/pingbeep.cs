/*
 * When the object starts, plays a ping and then waits 1.5 seconds. It then hides both lockdown
 * objects and the first door, and shows both open objects and the second door, so the two states
 * switch in the same frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class pingbeep : MonoBehaviour
{
    public AudioSource ping;
    public GameObject Lockdown;
    public GameObject Lockdown2;
    public GameObject Open;
    public GameObject Open2;
    public GameObject door1;
    public GameObject door2;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(OpenEnum());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private IEnumerator OpenEnum()
    {
        ping.Play();
        yield return new WaitForSeconds(1.5f);
        Lockdown.SetActive(false);
        Open.SetActive(true);
        Lockdown2.SetActive(false);
        Open2.SetActive(true);
        door1.SetActive(false);
        door2.SetActive(true);
    }
}
