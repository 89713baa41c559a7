/*
 * When a collider first enters this trigger, it shows AnimPistol and plays its grab state from the
 * start, then after one second swaps it for RealPistol. alreadyPlayed is set right after the
 * coroutine starts, so later entries do nothing.
 */
using System.Collections;
using UnityEngine;

public class UnHolsterPistol : MonoBehaviour
{
    [SerializeField] private Animator pistolanim;
    [SerializeField] private string grap = "grap";
    public GameObject RealPistol;
    public GameObject DisabledPistol;
    public GameObject AnimPistol;
    public bool alreadyPlayed;

    private void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            StartCoroutine(gogogowinka2());
            alreadyPlayed = true;
        }
    }

    IEnumerator gogogowinka2()
    {
        AnimPistol.SetActive(true);
        pistolanim.Play(grap, 0, 0f);
        yield return new WaitForSeconds(1f);
        AnimPistol.SetActive(false);
        RealPistol.SetActive(true);
    }
}
