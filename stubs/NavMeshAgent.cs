// Stand-in for Unity's NavMeshAgent (UnityEngine.AI): there is no navigation mesh; the agent walks its object
// straight towards its destination at its speed, a step each frame.
namespace UnityEngine.AI
{
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        private Vector3? _destination;

        public bool SetDestination(Vector3 target)
        {
            _destination = target;
            return true;
        }

        private void Update()
        {
            if (_destination.HasValue)
                transform.position = Vector3.MoveTowards(transform.position, _destination.Value, speed * Time.deltaTime);
        }
    }
}
