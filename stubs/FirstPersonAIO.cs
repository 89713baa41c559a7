// Stand-in for the first-person controller package's FirstPersonAIO: a behaviour with nothing of
// its own; the host moves the player.
using UnityEngine;

public class FirstPersonAIO : MonoBehaviour
{
}
