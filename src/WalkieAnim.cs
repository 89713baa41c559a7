/*
 * On start, waits 0.1 s, then shows the animated walkie, plays WalkieEquip from the start and
 * plays the equip sound. One second later the real walkie replaces it, and after another second
 * the script object is deactivated.
 */
using System.Collections;
using UnityEngine;

public class WalkieAnim : MonoBehaviour
{
    [SerializeField] private Animator WalkieAnimObj;
    [SerializeField] private string WalkieEquip = "WalkieEquip";
    public GameObject animwalkie;
    public GameObject realwalkie;
    public AudioSource equipsound;

    public GameObject script;
    private void Start()
    {
        StartCoroutine(WalkieEnum1());
    }
    IEnumerator WalkieEnum1()
    {
        yield return new WaitForSeconds(0.1f);
        animwalkie.SetActive(true);
        WalkieAnimObj.Play(WalkieEquip, 0, 0f);
        equipsound.Play();

        yield return new WaitForSeconds(1f);
        animwalkie.SetActive(false);
        realwalkie.SetActive(true);

        yield return new WaitForSeconds(1);
        script.SetActive(false);
    }
}
