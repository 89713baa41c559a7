/*
 * Makes a NavMeshAgent wander: every wanderTimer seconds it picks a random point within
 * wanderRadius of its position and sends the agent there.
 */
using UnityEngine;
using UnityEngine.AI;

public class Wander2 : MonoBehaviour
{
    public float wanderRadius;
    public float wanderTimer;

    private Transform target;
    private NavMeshAgent agent;
    private float timer;

    // Use this for initialization
    void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
        // Starting at wanderTimer makes the first destination get picked on the first Update after
        // enabling, with no initial wait.
        timer = wanderTimer;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        if (timer >= wanderTimer)
        {
            Vector3 newPos = RandomNavSphere(transform.position, wanderRadius, -1);
            agent.SetDestination(newPos);
            timer = 0;
        }
    }

    public static Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask)
    {
        Vector3 randDirection = Random.insideUnitSphere * dist;

        randDirection += origin;

        NavMeshHit navHit;

        // Snaps the random point to the nearest NavMesh position within dist. The mask -1 sets
        // every bit, so all areas are accepted. The bool result is not checked.
        NavMesh.SamplePosition(randDirection, out navHit, dist, layermask);

        return navHit.position;
    }
}
