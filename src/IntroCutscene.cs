/*
 * Plays the opening cutscene on a hard-coded timeline from Start, then loads LevelOne. The BLACK
 * object acts as a cover that is toggled around the animated part, with the audio cues timed
 * against it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroCutscene : MonoBehaviour
{
    [SerializeField] string intro = "intro";
    [SerializeField] Animator cutscene;

    public AudioSource fadeintro;
    public AudioSource dunn;
    public AudioSource compromised;
    public AudioSource itwashim;
    public AudioSource powah;
    public AudioSource slam;
    public AudioSource music;
    public GameObject blackfade;
    public GameObject connected;
    public GameObject BLACK;
    void Start()
    {
        StartCoroutine(gogogowinka());
    }
    /// <summary>
    /// Cumulative times: fade audio at 1 s, animation at 8.5 s, slam and black at 17.15 s, music at
    /// 21.15 s, black again at 39.15 s, and the scene load at 44.15 s.
    /// </summary>
    IEnumerator gogogowinka()
    {
        yield return new WaitForSeconds(1f);
        fadeintro.Play();
        yield return new WaitForSeconds(7.5f);
        BLACK.SetActive(false);
        cutscene.Play(intro,0,0f);
        dunn.Play();
        compromised.Play();
        yield return new WaitForSeconds(5.5f);
        itwashim.Play();
        yield return new WaitForSeconds(1.8f);
        powah.Play();
        yield return new WaitForSeconds(1.35f);
        slam.Play();
        BLACK.SetActive(true);
        yield return new WaitForSeconds(3f);
        blackfade.SetActive(true);
        BLACK.SetActive(false);
        yield return new WaitForSeconds(1f);
        music.Play();
        yield return new WaitForSeconds(17.3f);
        connected.SetActive(true);
        yield return new WaitForSeconds(0.7f);
        BLACK.SetActive(true);
        yield return new WaitForSeconds(5f);
        // Loading by name requires a scene called LevelOne in the build settings.
        SceneManager.LoadScene("LevelOne");
        


    }
}
