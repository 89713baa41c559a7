/*
 * Each frame, maps the NavMeshAgent's current speed to a value from 0 to 1 between minSpeed and
 * maxSpeed, and sets the AudioSource volume from volumeCurve at that point.
 */
using UnityEngine;
using UnityEngine.AI;

[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(AudioSource))]
public class VolumeFromSpeed : MonoBehaviour
{
    [SerializeField] private float minSpeed;
    [SerializeField] private float maxSpeed = 3f;
    
    [SerializeField] private AnimationCurve volumeCurve =
        AnimationCurve.Linear(0f, 0f, 1f, 1f);

    private NavMeshAgent navMeshAgent;
    private AudioSource audioSource;

    private void Awake()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        // InverseLerp clamps, so speeds at or below minSpeed give 0 and speeds at or above
        // maxSpeed give 1. With the defaults of 0 and 3, a speed of 1.5 gives 0.5, which the
        // default linear curve turns into volume 0.5.
        float t = Mathf.InverseLerp(
            minSpeed,
            maxSpeed,
            navMeshAgent.velocity.magnitude
        );
        float volume = volumeCurve.Evaluate(t);
        audioSource.volume = volume;
    }
}
