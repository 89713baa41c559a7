/*
 * Empty component: Start and Update have no body, so attaching it adds no behaviour.
 */
using UnityEngine;

public class JerryLevel4 : MonoBehaviour
{
    void Start()
    {
        
    }
    void Update()
    {
        
    }
}
