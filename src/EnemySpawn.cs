/*
 * On the first trigger entry by any collider, activates enemy and then deactivates the thisscript
 * object.
 */
using UnityEngine;

public class EnemySpawn : MonoBehaviour
{
    public GameObject enemy;
    public bool alreadyPlayed;
    public GameObject thisscript;

    void Start()
    {
       
    }

    /// <summary>
    /// alreadyPlayed keeps the spawn to one run even if thisscript stays active.
    /// </summary>
    void OnTriggerEnter()
    {
        if (alreadyPlayed == false)
        {
            enemy.SetActive(true);
            alreadyPlayed = true;
            thisscript.SetActive(false);
        }
    }
}
