using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// While enabled, sends the NavMeshAgent on this object toward the player every frame. RobobeanBoss
/// switches it on for the attack phase.
/// </summary>
public class EnemyFollow : MonoBehaviour
{
    public Transform player;

    private NavMeshAgent agent;

    void OnEnable()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    void Update()
    {
        agent.SetDestination(player.position);
    }
}
