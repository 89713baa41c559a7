/*
 * One-time holster sequence: the first trigger entry swaps the usable pistol for a disabled copy;
 * 4s later that copy is replaced by an animated pistol playing the unequip clip, which is hidden
 * after 1s more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HolsterPistol : MonoBehaviour
{
    [SerializeField]
    private Animator pistolanim;
    [SerializeField]
    private string PistolDequip = "PistolDequip";
    public GameObject RealPistol;
    public GameObject DisabledPistol;
    public GameObject AnimPistol;
    public bool alreadyPlayed;

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(gogogowinka2());
            alreadyPlayed = true;
            RealPistol.SetActive(false);
            DisabledPistol.SetActive(true);
        }
    }

    private System.Collections.IEnumerator gogogowinka2()
    {
        yield return new WaitForSeconds(4);
        DisabledPistol.SetActive(false);
        AnimPistol.SetActive(true);
        pistolanim.Play(PistolDequip,0, 0.0f);
        yield return new WaitForSeconds(1);
        AnimPistol.SetActive(false);
    }
}
