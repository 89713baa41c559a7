// Stand-in for the Unity engine's navigation (UnityEngine.AI). No baked mesh: an agent moves
// straight toward its destination at its speed, and every point is on the mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        private Vector3? destination;

        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }

        internal void Step(float dt)
        {
            velocity = Vector3.zero;
            if (destination == null) return;
            Vector3 to = destination.Value - transform.position;
            float step = speed * dt;
            if (to.magnitude <= step) { transform.position = destination.Value; destination = null; }
            else transform.position += to.normalized * step;
            velocity = to.magnitude <= step ? to / dt : to.normalized * speed;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
    }

    public static class NavMesh
    {
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }
    }
}
