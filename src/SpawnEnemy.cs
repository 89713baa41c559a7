/*
 * Spawns a copy of SmallEnemy at this object's position and rotation every spawntime seconds. The
 * first copy comes one interval after Start, and spawning continues while the object stays active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnEnemy : MonoBehaviour
{
    public GameObject SmallEnemy;
    public int spawntime;

    void Start()
    {
        StartCoroutine(SpawnTimer());
    }

    IEnumerator SpawnTimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(spawntime);

            // Instantiate the enemy at this object's position and rotation
            Instantiate(SmallEnemy, transform.position, transform.rotation);
        }
    }
}
