using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Collider))]
public class CollectableGem : MonoBehaviour, SUPERCharacter.ICollectable
{

    public UnityEvent OnCollect;

    private Vector3 startPos;

    private void Start()
    {
        startPos = transform.position; // starting position for bobbing up and down
    }

    private void Update()
    {
        transform.eulerAngles += Vector3.up * Time.deltaTime * 30.0f; // spins it around on its y axis, 30 degrees per second

        // Bobs 0.1 units above and below startPos with a two-second period; all gems share
        // Time.time, so they move in step.
        transform.position = startPos + (Vector3.up * Mathf.Sin(Mathf.PI * Time.time) * 0.1f); // makes it bob

    }

    public void Collect()
    {
        OnCollect.Invoke();
        // Needs CollectableCounter.instance set before any gem is collected.
        CollectableCounter.instance.AddToCount();
        DestroySelf();
    }

    public void DestroySelf()
    {
        Destroy(gameObject);
    }

}
