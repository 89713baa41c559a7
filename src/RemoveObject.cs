/*
 * On the first trigger entry, deactivates the enemy object and then the object assigned as
 * thisscript. If that object holds this trigger, no further entries reach it.
 */
using UnityEngine;

public class RemoveObject : MonoBehaviour
{
    public GameObject enemy;
    public bool alreadyPlayed = false;
    public GameObject thisscript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter()
    {
        if (!alreadyPlayed)
        {
            enemy.SetActive(false);
            alreadyPlayed = true;
            thisscript.SetActive(false);
        }
            
    }
}
