/*
 * Destroys its own GameObject on any collision except one with an object tagged Blargh.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    void OnCollisionEnter(Collision collision)
    {
        if (!collision.gameObject.CompareTag("Blargh"))
        {
            Destroy(gameObject);
        }
    }
}
