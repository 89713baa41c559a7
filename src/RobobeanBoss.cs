/*
 * Runs a boss fight that alternates between two movement modes by switching components on
 * MainManager. Battle starts with an attack phase (follow on, wander off, RoboSpin, agent speed
 * 5). It waits 10–20 s, switches to a spin phase (follow off, wander on, SpinMove, speed 15),
 * waits the same time again, and then StartOver begins a new Battle. RobobeanTarget calls EndPhase
 * when health is gone. EndPhase stops the cycle, switches to Wander2 at speed 35 and runs Ending.
 * Ending hides the UI and changes music, then puffs steam every second for about 7.8 s. Finally it
 * unlocks a Steam achievement, plays an explosion, reveals the elevator and destroys TheGuy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using Steamworks;

public class RobobeanBoss : MonoBehaviour
{
    public GameObject MainManager;
    private BeanyBoyWander wanderscript;
    private EnemyFollow followscript;
    public RobobeanTarget targetscript;
    private Wander2 wander2script;
    public GameObject TheActualBoy;

    [SerializeField] private string RoboSpin = "RoboSpin";
    [SerializeField] private string SpinMove = "SpinMove";
    [SerializeField] private Animator TheBoy;
    public ParticleSystem LSteam;
    public ParticleSystem RSteam;
    public AudioSource steamnoise;
    public AudioSource explosion;
    public AudioSource explosion2;
    public GameObject music1;
    public AudioSource music2;
    public GameObject TheGuy;
    public GameObject UI;
    public GameObject elevator;
    // Start is called before the first frame update
    void Start()
    {
        // These references must be fetched before StartOver, because the first AttackPhase runs at
        // once and uses followscript and wanderscript.
        wanderscript = MainManager.GetComponent<BeanyBoyWander>();
        wander2script = MainManager.GetComponent<Wander2>();
        followscript = MainManager.GetComponent<EnemyFollow>();
        StartOver();
    }

    private IEnumerator Battle()
    {
        // One draw covers both phases of this cycle. For example, a draw of 12.3 gives 12.3 s of
        // attack and then 12.3 s of spin, 24.6 s in all.
        float randomWaitTime = UnityEngine.Random.Range(10f, 20f);
        AttackPhase();
        yield return new WaitForSeconds(randomWaitTime);
        SpinPhase();
        yield return new WaitForSeconds(randomWaitTime);
        // This starts a fresh Battle with a new random duration, and the current coroutine ends
        // right afterward.
        StartOver();
    }
    private IEnumerator Ending()
    {
        UI.SetActive(false);
        explosion.Play();
        music1.SetActive(false);
        music2.Play();
        LSteam.Emit(30);
        RSteam.Emit(30);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(1f);
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        yield return new WaitForSeconds(0.8f);

        // Unlocks the named achievement through the Steamworks library.
        Steamworks.Data.Achievement achievement = new Steamworks.Data.Achievement("ACH_MACHINEGARBAGE");
        achievement.Trigger(true);
        explosion2.Play();
        elevator.SetActive(true);
        Destroy(TheGuy);
    }

    private void AttackPhase()
    {
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        followscript.enabled = true;
        wanderscript.enabled = false;
        TheBoy.Play(RoboSpin, 0, 0f);
        // The agent is looked up on every phase change rather than cached, and its speed is set
        // per phase: 5 for attack, 15 for spin.
        TheActualBoy.GetComponent<NavMeshAgent>().speed = 5;
    }

    private void SpinPhase()
    {
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        followscript.enabled = false;
        wanderscript.enabled = true;
        TheBoy.Play(SpinMove, 0, 0f);
        TheActualBoy.GetComponent<NavMeshAgent>().speed = 15;
    }

    /// <summary>
    /// Stops the running Battle, so no phase switches during or after the Ending.
    /// </summary>
    public void EndPhase()
    {
        StopAllCoroutines();
        steamnoise.Play();
        LSteam.Emit(8);
        RSteam.Emit(8);
        followscript.enabled = false;
        wanderscript.enabled = false;
        wander2script.enabled = true;
        TheBoy.Play(SpinMove, 0, 0f);
        TheActualBoy.GetComponent<NavMeshAgent>().speed = 35;
        StartCoroutine(Ending());
    }

    private void StartOver()
    {
        StartCoroutine(Battle());
    }
}
