// Engine stand-in: navigation with no mesh. An enabled agent that is not stopped walks its transform
// straight at its destination at its speed, facing where it goes.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
		bool hasDestination;
		public float speed = 3.5f;
		public bool isStopped;
		public Vector3 destination { get; private set; }

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasDestination = true;
			return true;
		}

		void Update()
		{
			if (!hasDestination || isStopped) return;
			Vector3 from = transform.position;
			transform.position = Vector3.MoveTowards(from, destination, speed * Time.deltaTime);
			Vector3 way = destination - from;
			way.y = 0;
			if (way.magnitude > 1e-4f) transform.rotation = Quaternion.LookRotation(way);
		}
	}

	public class NavMeshObstacle : Behaviour { }
}
