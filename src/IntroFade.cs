/*
 * Fades a CanvasGroup out, in and out again on a timer started in Start. Update moves alpha by
 * Time.deltaTime while a direction flag is set, so a full fade takes about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; 

public class IntroFade : MonoBehaviour
{
    [SerializeField] CanvasGroup myUIGroup;
    [SerializeField] bool fadeIn;
    [SerializeField] bool fadeOut;


    public void ShowUI()
    {
        fadeIn = true;
    }


    public void HideUI()
    {
        fadeOut = true;
    }

    void Start()
    {
        StartCoroutine(Enum1());
    }
    /// <summary>
    /// fadeIn and fadeOut are checked independently; ShowUI and HideUI only set their own flag and
    /// never clear the other one.
    /// </summary>
    void Update()
    {
        if (fadeIn == true)
        {
            if (myUIGroup.alpha < 1)
            {
                myUIGroup.alpha += Time.deltaTime;
                if (myUIGroup.alpha >= 1)
                {
                    fadeIn = false;
                }
            }
        }

        if (fadeOut == true)
        {
            // A fade-out from alpha 1 reaches 0 after frame times summing to one second, for
            // example about 60 frames at 60 fps.
            if (myUIGroup.alpha >= 0)
            {
                myUIGroup.alpha -= Time.deltaTime;
                if (myUIGroup.alpha == 0)
                {
                    fadeOut = false;
                }
            }
        }
    }
    /// <summary>
    /// The hide starts at 2 s, the show at 7 s and the final hide at 10 s, leaving each fade well
    /// over its one second to finish.
    /// </summary>
    IEnumerator Enum1()
    {
        yield return new WaitForSeconds(2f);
        HideUI();
        yield return new WaitForSeconds(5f);
        ShowUI();
        yield return new WaitForSeconds(3f);
        HideUI();
    }
}
