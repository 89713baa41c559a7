using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On scene start, plays the wakeup7 cutscene animation. After 17 seconds it enables the player and
/// jerry and hides the cutscene object.
/// </summary>
public class LevelSevenIntro : MonoBehaviour
{
    [SerializeField] private Animator cutscene;
    [SerializeField] string wakeup7 = "wakeup7";

    public GameObject cutsceneobj;
    public GameObject player;
    public GameObject jerry;

    void Start()
    {
        StartCoroutine(WalkieEnum1());
    }

    IEnumerator WalkieEnum1()
    {
        cutscene.Play(wakeup7, 0, 0f);
        // The 17 seconds is the time the cutscene is given before control passes to the player.
        yield return new WaitForSeconds(17);
        player.SetActive(true);
        jerry.SetActive(true);
        cutsceneobj.SetActive(false);
    }
}
