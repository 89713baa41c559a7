/*
 * Fades a CanvasGroup's alpha by one unit per second of frame time, driven by two flags that
 * ShowUI and HideUI set and Update clears when each fade ends. Start launches Enum1, which
 * requests a hide at 2s, a show at 5s and another hide at 6s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeScript : MonoBehaviour
{
    [SerializeField] private CanvasGroup myUIGroup;
    [SerializeField] private bool fadeIn, fadeOut;

    public void ShowUI()
    {
        fadeIn = true;
    }

    public void HideUI()
    {
        fadeOut= true;
    }
    void Start()
    {
        StartCoroutine(Enum1());
    }
    // Update is called once per frame
    void Update()
    {
        if (fadeIn)
        {
            if(myUIGroup.alpha < 1)
            {
                myUIGroup.alpha += Time.deltaTime;
                if (myUIGroup.alpha >= 1)
                {
                    fadeIn = false;
                }
            }
        }

        if (fadeOut)
        {
            if (myUIGroup.alpha >= 0)
            {
                myUIGroup.alpha -= Time.deltaTime;
                // Each flag stays set until its end test passes; if both are set at once, the
                // frame's add and subtract cancel and alpha holds.
                if (myUIGroup.alpha == 0)
                {
                    fadeOut = false;
                }
            }
        }
    }

    System.Collections.IEnumerator Enum1()
    {
        yield return new WaitForSeconds(2f);
        HideUI();
        yield return new WaitForSeconds(3f);
        ShowUI();
        yield return new WaitForSeconds(1f);
        HideUI();

    }
}
