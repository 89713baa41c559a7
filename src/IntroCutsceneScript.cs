/*
 * Plays the intro camera animation on Start. After 18 seconds it hides the cutscene object and
 * enables the player object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class IntroCutsceneScript : MonoBehaviour
{
    [SerializeField] string startcamera = "startcamera";
    [SerializeField] Animator CameraObject;
    public GameObject Cutscene;
    public GameObject Player;
    void Start()
    {
        StartCoroutine(Enum2());
    }
    IEnumerator Enum2()
    {
        CameraObject.Play(startcamera, 0, 0f);
        yield return new WaitForSeconds(18f);
        Cutscene.SetActive(false);
        Player.SetActive(true);
    }




}
