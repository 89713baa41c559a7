using UnityEngine;

/// <summary>
/// Counts the gems collected in the scene. CollectableGem reaches it through instance, which is set
/// when this object wakes.
/// </summary>
public class CollectableCounter : MonoBehaviour
{
    public static CollectableCounter instance;

    public int count;

    void Awake()
    {
        instance = this;
    }

    public void AddToCount()
    {
        count++;
    }
}
