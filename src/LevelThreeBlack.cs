using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades myUIGroup out one second after Start. ShowUI and HideUI can also be called from elsewhere.
/// </summary>
public class LevelThreeBlack : MonoBehaviour
{
    [SerializeField] private CanvasGroup myUIGroup;
    [SerializeField] private bool fadeIn;
    [SerializeField] private bool fadeOut;
    public void ShowUI()
    {
        fadeIn = true; //When the function is called the boolean fadeIn is set to true. 
    }
    public void HideUI()
    {
        fadeOut = true; //when the function is called the boolean fadeOut is set to true.
    }

    private void Start()
    {
        StartCoroutine(Enum1());
    }

    private void Update()
    {
        if (fadeIn == true) //if fadeIn is true we want our UiElement to fade in.
        {
            if (myUIGroup.alpha < 1) //if alpha is smaller then 1 we want to increase our alpha variable using Time.DeltaTime. 
            {
                // Alpha moves by deltaTime, so a full fade takes about one second; at 60 fps each
                // frame moves it by about 0.017.
                myUIGroup.alpha += Time.deltaTime;
                if (myUIGroup.alpha >= 1) //once the alpha value of our group is equal to 1 or greater we stop fading in
                {
                    fadeIn = false; //by setting the boolean to false.
                }
            }
        }
        if (fadeOut == true) //if fadeOut is true we want our UI Element to fade out
        {
            if (myUIGroup.alpha >= 0) //if the alpha value is greater then or equal to 0 we want to decrease it using Time.deltatime.
            {
                myUIGroup.alpha -= Time.deltaTime;
                // CanvasGroup clamps alpha to 0..1, so repeated subtraction lands exactly on 0 and
                // this check ends the fade.
                if (myUIGroup.alpha == 0) //once the alpha value of our group is equal to 0 we just set fadeOut to false.
                {
                    fadeOut = false;
                }
            }
        }
    }
    IEnumerator Enum1()
    {
        yield return new WaitForSeconds(1);
        HideUI();
    }
}
