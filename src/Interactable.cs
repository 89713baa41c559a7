/*
 * Requires a Collider; Interact raises OnInteract and always returns true, and DestroySelf removes
 * the game object.
 */
using UnityEngine;
using UnityEngine.Events;
using SUPERCharacter;

[RequireComponent(typeof(Collider))]
public class Interactable : MonoBehaviour, IInteractable
{
	public UnityEvent OnInteract;

	public bool Interact()
	{
		OnInteract.Invoke();
		return true;
	}

	public void DestroySelf()
	{
		Destroy(gameObject);
	}

}
