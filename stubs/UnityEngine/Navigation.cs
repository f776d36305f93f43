// Stand-in for UnityEngine's navigation (Unity 5.0-5.4 keep it in namespace UnityEngine): NavMesh, NavMeshAgent,
// NavMeshPath, NavMeshHit, ObstacleAvoidanceType. There is no baked mesh: the agent keeps its state, a path is
// the straight line from start to end, raycasts and edge searches find nothing, and the triangulation is one
// vertex at the origin.
namespace UnityEngine
{
    public enum ObstacleAvoidanceType
    {
        NoObstacleAvoidance = 0,
    }

    public sealed class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float radius = 0.5f;
        public ObstacleAvoidanceType obstacleAvoidanceType;
    }

    public sealed class NavMeshPath
    {
        private Vector3[] m_corners = new Vector3[0];

        public Vector3[] corners
        {
            get { return m_corners; }
            internal set { m_corners = value; }
        }

        public void ClearCorners()
        {
            m_corners = new Vector3[0];
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class NavMesh
    {
        public static bool CalculatePath(Vector3 sourcePosition, Vector3 targetPosition, int passableMask, NavMeshPath path)
        {
            path.corners = new Vector3[] { sourcePosition, targetPosition };
            return true;
        }

        public static bool Raycast(Vector3 sourcePosition, Vector3 targetPosition, out NavMeshHit hit, int passableMask)
        {
            hit = new NavMeshHit();
            hit.position = targetPosition;
            return false;
        }

        public static bool FindClosestEdge(Vector3 sourcePosition, out NavMeshHit hit, int passableMask)
        {
            hit = new NavMeshHit();
            hit.position = sourcePosition;
            hit.distance = float.PositiveInfinity;
            return false;
        }

        public static void Triangulate(out Vector3[] vertices, out int[] indices)
        {
            vertices = new Vector3[] { Vector3.zero };
            indices = new int[0];
        }
    }
}
