// Stand-in for the game engine's navigation (UnityEngine.AI): NavMeshAgent, NavMeshPath and the
// walkable area. The host names the walkable area of a room as boxes in NavMesh.areas (none means
// everywhere); an enabled agent with a destination moves straight toward it at its speed each frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.AI
{
	public static class NavMesh
	{
		/// <summary>Host side: the walkable boxes of the loaded room (x and z count).</summary>
		public static readonly List<Bounds> areas = new List<Bounds>();

		internal static bool Walkable(Vector3 p)
		{
			return areas.Count == 0 || areas.Any(b => p.x >= b.min.x && p.x <= b.max.x && p.z >= b.min.z && p.z <= b.max.z);
		}
	}

	public class NavMeshPath
	{
		public Vector3[] corners = new Vector3[0];
	}

	public class NavMeshAgent : Behaviour, IEngineUpdate
	{
		public float speed = 3.5f;
		public float baseOffset;
		public int walkableMask = -1;
		public bool isStopped;
		bool hasDestination;
		Vector3 m_destination;


		public bool SetDestination(Vector3 target)
		{
			if (!enabled) return false;
			m_destination = new Vector3(target.x, target.y + baseOffset, target.z);
			hasDestination = true;
			isStopped = false;
			return true;
		}

		public bool CalculatePath(Vector3 target, NavMeshPath path)
		{
			if (!NavMesh.Walkable(target)) { path.corners = new Vector3[0]; return false; }
			path.corners = new[] { transform.position, target };
			return true;
		}

		public void Stop() { isStopped = true; }

		void IEngineUpdate.EngineUpdate(float deltaTime)
		{
			if (!enabled || !hasDestination || isStopped) return;
			Vector3 to = m_destination - transform.position;
			float step = speed * deltaTime;
			if (to.magnitude <= step) { transform.position = m_destination; hasDestination = false; }
			else transform.position += to.normalized * step;
		}
	}
}
