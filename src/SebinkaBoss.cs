/*
 * Runs a four-phase boss fight driven by two counters: the value of SebHealth and PipesDestroyed.
 * Update compares the slider against 3000, 2000, 1000 and 0, and each threshold disables
 * shootybits, enables fakeybits and starts a coroutine that swaps one still pipe for its shaking
 * copy after a delay. Each BreakPipe call raises PipesDestroyed, and each new count starts a
 * break: the AI stops, the real gun is swapped for a fake, and enemy waves appear in turn before
 * the next PhaseN restores movement, gun and shootybits. The fourth break instead ends in the
 * final cutscene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SebinkaBoss : MonoBehaviour
{
    /// <summary>
    /// Only read here, never written; its value decides which threshold stages have fired.
    /// </summary>
    public Slider SebHealth;

    public GameObject main1;
    public GameObject main2;
    public GameObject main3;
    public GameObject main4;
    public GameObject break1;
    public GameObject break2;
    public GameObject break3;
    public GameObject shootybits;
    public GameObject fakeybits;

    public AudioSource winkyyell1;
    public AudioSource winkyyell2;
    public AudioSource SebMid1;
    public AudioSource SebMid2;
    public AudioSource SebMid3;
    public AudioSource SebMid4;
    public AudioSource SebMid5;
    public AudioSource SebSpeak1;
    public AudioSource SebSpeak2;
    public AudioSource SebSpeak3;

    /// <summary>
    /// Set by the threshold coroutines on entry, so a second start of the same stage returns at
    /// once without waiting or swapping pipes again.
    /// </summary>
    public bool done;
    public bool done2;
    public bool done3;
    public bool done4;
    /// <summary>
    /// Set inside each Break coroutine, so a repeated start of the same break does nothing.
    /// </summary>
    public bool break1started;
    public bool break2started;
    public bool break3started;
    public bool break4started;

    public GameObject stilpipe1;
    public GameObject stilpipe2;
    public GameObject stilpipe3;
    public GameObject stilpipe4;
    public GameObject shakepipe1;
    public GameObject shakepipe2;
    public GameObject shakepipe3;
    public GameObject shakepipe4;

    public GameObject SebinkaAI;

    public AudioSource explosion;

    /// <summary>
    /// Raised only by BreakPipe; Update reacts to the exact counts 1 through 4.
    /// </summary>
    public int PipesDestroyed;
    public AudioSource poweron;

    public bool speakdone;
    public bool phase2started;
    public bool phase3started;
    public bool phase4started;
    /// <summary>
    /// The count stays at each value for many frames, so these flags make each break start on only
    /// one of them.
    /// </summary>
    public bool pipe1broken;
    public bool pipe2broken;
    public bool pipe3broken;
    public bool pipe4broken;

    /// <summary>
    /// Each call adds one, so a count of 2 seen by the next Update starts the second break; counts
    /// above 4 match no branch.
    /// </summary>
    public void BreakPipe()
    {
        PipesDestroyed++;
        explosion.Play();
        print(PipesDestroyed);
    }

    public GameObject Break1Wave1;
    public GameObject Break1Wave2;
    public GameObject Break1Wave3;
    public GameObject Break1Wave4;

    public GameObject Break2Wave1;
    public GameObject Break2Wave2;
    public GameObject Break2Wave3;
    public GameObject Break2Wave4;

    public GameObject Break3Wave1;
    public GameObject Break3Wave2;
    public GameObject Break3Wave3;
    public GameObject Break3Wave4;

    /// <summary>
    /// Guard the 2000, 1000 and 0 thresholds the same way speakdone guards 3000.
    /// </summary>
    public bool thingdone;
    public bool thing2done;
    public bool thing3done;

    public GameObject bulletspray1;
    public GameObject bulletspray2;
    public GameObject bulletspray3;
    public GameObject bulletspray4;

    public GameObject GUN;
    public GameObject FAKEGUN;

    public AudioSource burstnoise;


    public GameObject finalcutscene, bossmanager, player, canvas;
    public AudioSource yell;
    private void Start()
    {
        // The fight opens in phase 1 without waiting for any health or pipe change.
        Phase1();
    }
    private void Update()
    {
        // True on every frame once at or below 3000; SpeakyPhase does its work only on the first
        // call because of speakdone.
        if(SebHealth.value <= 3000)
        {
            SpeakyPhase();
        }
        // The tests use <=, so one large hit that takes the value from 2500 to 0 fires the 2000,
        // 1000 and 0 branches in the same frame.
        if (SebHealth.value <= 2000 && !thingdone)
        {
            {
                thingdone = true;
                shootybits.SetActive(false);
                fakeybits.SetActive(true);
                StartCoroutine(Invincible2Enumerator());
            }
        }
        if (SebHealth.value <= 1000 && !thing2done)
        {
            {
                thing2done = true;
                shootybits.SetActive(false);
                fakeybits.SetActive(true);
                StartCoroutine(Invincible3Enumerator());
            }
        }
        if (SebHealth.value <= 0 && !thing3done)
        {
            {
                thing3done = true;
                shootybits.SetActive(false);
                fakeybits.SetActive(true);
                StartCoroutine(Invincible4Enumerator());
            }
        }
        // Equality is tested, so each break starts only when the count is exactly its number.
        if (PipesDestroyed == 1 && pipe1broken == false)
        {
            pipe1broken = true;
            StartCoroutine(Break1Enumerator());
            // Cuts off the line that the 3000 stage starts ten seconds after that threshold, in
            // case it is still playing.
            SebSpeak3.Stop();
            bulletspray1.SetActive(true);
            burstnoise.Play();
        }
        if (PipesDestroyed == 2 && pipe2broken == false)
        {
            pipe2broken = true;
            StartCoroutine(Break2Enumerator());
            bulletspray2.SetActive(true);
            burstnoise.Play();
        }
        if (PipesDestroyed == 3 && pipe3broken == false)
        {
            pipe3broken = true;
            StartCoroutine(Break3Enumerator());
            bulletspray3.SetActive(true);
            burstnoise.Play();
        }
        if (PipesDestroyed == 4 && pipe4broken == false)
        {
            pipe4broken = true;
            StartCoroutine(Break4Enumerator());
            bulletspray4.SetActive(true);
            burstnoise.Play();
        }
    }
    private void SpeakyPhase()
    {
        if (!speakdone)
        {
            speakdone = true;
            shootybits.SetActive(false);
            fakeybits.SetActive(true);
            StartCoroutine(SpeakyPhaseEnumerator());
        }
    }
    private void Phase1()
    {
        main1.SetActive(true);
        StartCoroutine(Phase1Enumerator());
    }
    private void Phase2()
    {
        StartCoroutine(Phase2Enumerator());
        // The break object shown during break 1 is hidden as the phase 2 object appears.
        main2.SetActive(true); break1.SetActive(false);
        poweron.Play();
        // Restores the movement that the break coroutine froze at 0.
        SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2f;
        shootybits.SetActive(true);
        fakeybits.SetActive(false);
    }
    private void Phase3()
    {
        StartCoroutine(Phase3Enumerator());
        main3.SetActive(true); break2.SetActive(false);
        poweron.Play();
        SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2f;
        shootybits.SetActive(true);
        fakeybits.SetActive(false);
    }
    private void Phase4()
    {
        StartCoroutine(Phase4Enumerator());
        main4.SetActive(true); break3.SetActive(false);
        poweron.Play();
        SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 2f;
        shootybits.SetActive(true);
        fakeybits.SetActive(false);
    }

    /// <summary>
    /// Cumulative timing after Start: winkyyell1 at 2 seconds, SebSpeak2 at 7, SebMid1 at 19.
    /// </summary>
    IEnumerator Phase1Enumerator()
    {
        yield return new WaitForSeconds(2f);
        winkyyell1.Play();
        yield return new WaitForSeconds(5f);
        SebSpeak2.Play();
        yield return new WaitForSeconds(12);
        SebMid1.Play();
    }

    /// <summary>
    /// winkyyell2 plays 2 seconds after the 3000 threshold; SebSpeak3 and the shaking first pipe
    /// follow at 2 + 8 = 10 seconds.
    /// </summary>
    IEnumerator SpeakyPhaseEnumerator()
    {
        if (!done)
        {
            done = true;
            yield return new WaitForSeconds(2f);
            winkyyell2.Play();
            yield return new WaitForSeconds(8f);
            SebSpeak3.Play();
            stilpipe1.SetActive(false);
            shakepipe1.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern as the 3000 stage with a single one-second wait; the 1000 and 0 copies act on
    /// pipes 3 and 4.
    /// </summary>
    IEnumerator Invincible2Enumerator()
    {
        if (!done2)
        {
            done2 = true;
            yield return new WaitForSeconds(1f);
            stilpipe2.SetActive(false);
            shakepipe2.SetActive(true);
        }
    }
    IEnumerator Invincible3Enumerator()
    {
        if (!done3)
        {
            done3 = true;
            yield return new WaitForSeconds(1f);
            stilpipe3.SetActive(false);
            shakepipe3.SetActive(true);
        }
    }
    IEnumerator Invincible4Enumerator()
    {
        if (!done4)
        {
            done4 = true;
            yield return new WaitForSeconds(1f);
            stilpipe4.SetActive(false);
            shakepipe4.SetActive(true);
        }
    }

    /// <summary>
    /// Timeline: waves appear at 5, 16, 27 and 38 seconds, and Phase2 runs at 38 + 13.7 = 51.7
    /// seconds.
    /// </summary>
    IEnumerator Break1Enumerator()
    {
        if (!break1started)
        {
            GUN.SetActive(false);
            FAKEGUN.SetActive(true);
            // Speed 0 holds the agent in place until PhaseN sets it back to 2.
            SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            break1started = true;
            main1.SetActive(false); break1.SetActive(true);
            yield return new WaitForSeconds(5f);
            Break1Wave1.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break1Wave2.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break1Wave3.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break1Wave4.SetActive(true);
            yield return new WaitForSeconds(13.7f);
            Phase2();
        }
    }
    /// <summary>
    /// Waves appear at 3, 14, 25 and 36 seconds; the longer final wait puts Phase3 at 51.7 seconds,
    /// the same total as break 1.
    /// </summary>
    IEnumerator Break2Enumerator()
    {
        if (!break2started)
        {
            GUN.SetActive(false);
            FAKEGUN.SetActive(true);
            SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            break2started = true;
            main2.SetActive(false); break2.SetActive(true);
            yield return new WaitForSeconds(3f);
            Break2Wave1.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break2Wave2.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break2Wave3.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break2Wave4.SetActive(true);
            yield return new WaitForSeconds(15.7f);
            Phase3();
        }
    }
    IEnumerator Break3Enumerator()
    {
        if (!break3started)
        {
            GUN.SetActive(false);
            FAKEGUN.SetActive(true);
            SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            break3started = true;
            main3.SetActive(false); break3.SetActive(true);
            yield return new WaitForSeconds(3f);
            Break3Wave1.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break3Wave2.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break3Wave3.SetActive(true);
            yield return new WaitForSeconds(11f);
            Break3Wave4.SetActive(true);
            yield return new WaitForSeconds(15.7f);
            Phase4();
        }
    }
    /// <summary>
    /// The last break has no waves: the yell plays at 3 seconds, and at 4.4 seconds the player,
    /// canvas and bossmanager are hidden while the final cutscene is shown.
    /// </summary>
    IEnumerator Break4Enumerator()
    {
        if (!break4started)
        {
            main4.SetActive(false); 
            GUN.SetActive(false);
            FAKEGUN.SetActive(true);
            SebinkaAI.GetComponent<UnityEngine.AI.NavMeshAgent>().speed = 0f;
            break4started = true;
            yield return new WaitForSeconds(3);
            yell.Play();
            yield return new WaitForSeconds(1.4f);
            player.SetActive(false);
            canvas.SetActive(false);
            finalcutscene.SetActive(true);
            bossmanager.SetActive(false);
        }
    }
    /// <summary>
    /// The real gun returns at once, and SebMid2 plays 2 seconds later; phases 3 and 4 follow the
    /// same pattern.
    /// </summary>
    IEnumerator Phase2Enumerator()
    {
        if (!phase2started)
        {
            phase2started = true;
            GUN.SetActive(true);
            FAKEGUN.SetActive(false);
            yield return new WaitForSeconds(2f);
            SebMid2.Play();
        }
    }
    IEnumerator Phase3Enumerator()
    {
        if (!phase3started)
        {
            phase3started = true;
            GUN.SetActive(true);
            FAKEGUN.SetActive(false);
            yield return new WaitForSeconds(2f);
            SebMid3.Play();
        }
    }
    IEnumerator Phase4Enumerator()
    {
        if (!phase4started)
        {
            phase4started = true;
            GUN.SetActive(true);
            FAKEGUN.SetActive(false);
            yield return new WaitForSeconds(2f);
            SebMid4.Play();
        }
    }
}
