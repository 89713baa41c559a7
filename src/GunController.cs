using UnityEngine;

/// <summary>
/// Plays the pistol idle animation at start and fires the Shoot trigger on this object's Animator
/// each time the left mouse button is pressed.
/// </summary>
public class GunController : MonoBehaviour
{

    [SerializeField]
    public string PistolIdle = "PistolIdle";
    [SerializeField]
    public Animator pistol;

    private Animator m_animator;
    // Start is called before the first frame update
    void Start()
    {
        // This needs an Animator on the same GameObject, otherwise the first click will throw.
        m_animator = GetComponent<Animator>();
        pistol.Play(PistolIdle, 0, 0.0f);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            m_animator.SetTrigger("Shoot");
        }
    }
}
