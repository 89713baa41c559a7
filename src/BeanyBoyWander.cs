/*
 * Makes a NavMesh agent wander: every wanderTimer seconds, Update picks a random point within
 * wanderRadius and sets it as the destination.
 */
using UnityEngine;

public class BeanyBoyWander: MonoBehaviour
{
    public float wanderRadius;
    public float wanderTimer;
    private Transform target;

    private UnityEngine.AI.NavMeshAgent agent;
    private float timer;

    // Use this for initialization
    void  OnEnable ()
    {
        agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        // Starting the timer full makes the first Update choose a destination at once instead of
        // waiting a whole interval.
        timer = wanderTimer;
    }

    // Update is called once per frame
    void Update () 
    {
        timer += Time.deltaTime;

        if (timer >= wanderTimer)
        {
            Vector3 newPos = RandomNavSphere(transform.position, wanderRadius, -1);
            agent.SetDestination(newPos);
            timer = 0f;
        }
    }

    public static Vector3 RandomNavSphere (Vector3 origin, float dist, int layermask) {
     Vector3 randDirection = Random.insideUnitSphere * dist;
     randDirection += origin;
     UnityEngine.AI.NavMeshHit navHit;
     // Snaps the random point to the nearest NavMesh position within dist; a layermask of -1
     // allows every area.
     UnityEngine.AI.NavMesh.SamplePosition (randDirection, out navHit, dist, layermask);
     return navHit.position;
    }
}
