/*
 * On start, switches screen on and off in a fixed sequence of fifteen steps, each after its own
 * random delay, ending with the screen on.
 */
using System.Collections;
using UnityEngine;

public class WalkieFlicker : MonoBehaviour
{
    public GameObject screen;

    /// <summary>
    /// Holds the most recent random delay. It is overwritten before each wait and read only by that
    /// wait.
    /// </summary>
    public float randobando;

    private void Start()
    {
        StartCoroutine(Enum());
    }

    IEnumerator Enum()
    {

        // Float Random.Range includes both ends, so each wait lasts 0.02 to 0.2 s. Fifteen waits
        // make the whole flicker last from about 0.3 s to 3 s, and every wait lasts at least one
        // frame.
        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(true);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        screen.SetActive(false);

        randobando = Random.Range(0.02f, 0.2f);
        yield return new WaitForSeconds(randobando);
        // The fifteenth toggle leaves the screen on, and the coroutine ends there.
        screen.SetActive(true);
    }
}
