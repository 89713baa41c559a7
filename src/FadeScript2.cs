/*
 * Fades a CanvasGroup's alpha through the fadeIn and fadeOut flags that ShowUI and HideUI set and
 * Update clears; Start only requests a hide, so the group fades from its starting alpha toward 0.
 */
using UnityEngine;

public class FadeScript2 : MonoBehaviour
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
        HideUI();
    }
    // Update is called once per frame
    void Update()
    {
        if (fadeIn)
        {
            if(myUIGroup.alpha < 1)
            {
                // Adding Time.deltaTime moves alpha one unit per second, so a full fade from 0 to
                // 1 takes about one second at any frame rate.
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
                if (myUIGroup.alpha == 0)
                {
                    fadeOut = false;
                }
            }
        }
    }
}
