/*
 * Navigation-mesh helpers that compute a path between two points, then measure it, walk a distance
 * along it from the start, trim a length off its end, or pick the shortest of several. Each works
 * on the path's corner list, and a path with no corners counts as no path: its length is -1 and
 * position lookups fail.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.AI;

public static class NavMeshUtil {

    public static bool IsNavMeshCloseTo( Vector3 aFrom, Vector3 aTo, float aDistance ) {

        float poopLength = GetNavMeshDistance( aFrom, aTo );

        // -1 means the computed path had no corners.
        if ( poopLength == -1 ) {
            return false;
        }

        return poopLength <= aDistance;
    }

    public static bool GetNavMeshPos( Vector3 aFrom, Vector3 aTo, float aDistance, out Vector3 aPosition )
    {
        return GetNavMeshPos( GetNavMeshPath( aFrom, aTo ), aDistance, out aPosition );
    }

    public static bool GetNavMeshPos( NavMeshPath aPath, float aDistance, out Vector3 aPosition ) {

        // A negative aDistance clamps to the first corner; a distance beyond the total length
        // gives the last corner. Example: corners (0,0,0), (4,0,0), (4,0,3) with a distance of 5
        // reach the second segment with length1=4, giving (4,0,1).
        if ( aPath == null || aPath.corners.Length == 0 )
        {
            aPosition = Vector3.zero;
            return false;
        }

        float length1 = 0f;
        float length2 = 0f;

        for ( int i = 0; i < aPath.corners.Length - 1; i++ ) {

            length1 = length2;
            length2 += Vector3.Distance( aPath.corners[ i ], aPath.corners[ i + 1 ] );

            if ( length2 > aDistance ) {

                float dist = Mathf.Max( aDistance - length1, 0.0f );
                Vector3 aCorner = aPath.corners[ i ];
                aPosition = aCorner + (aPath.corners[i+1] - aCorner).normalized * dist;
                return true;
            }
        }

        aPosition = aPath.corners[ aPath.corners.Length - 1 ];
        return true;

    }

    public static NavMeshPath GetNavMeshPath(Vector3 aFrom, Vector3 aTo)
    {

        NavMeshPath navMeshPath = new NavMeshPath();

        // The area mask -1 allows every area. The returned bool is not checked; callers look at
        // the corner count instead.
        NavMesh.CalculatePath( aFrom, aTo, -1, navMeshPath );

        return navMeshPath;
    }

    public static float GetNavMeshDistance( Vector3 aFrom, Vector3 aTo )
    {
        return GetNavMeshPathLength( GetNavMeshPath( aFrom, aTo ) );
    }

    public static float GetNavMeshPathLength( NavMeshPath aPath )
    {

        if ( aPath.corners.Length == 0 )
        {
            return -1;
        }

        float length = 0;

        for ( int i = 0; i < aPath.corners.Length - 1; i++ )
        {
            length += Vector3.Distance( aPath.corners[ i ], aPath.corners[ i + 1 ] );
        }
        
        return length;
    }

    /// <summary>
    /// Walks back from the end, dropping whole segments until the remaining length falls inside
    /// one, then moves that segment's end back. With corners (0,0,0), (4,0,0), (4,0,3) and a length
    /// of 5, the last segment (3) is dropped and the result is (2,0,0). Trimming more than the
    /// whole path returns the first corner. The list is a copy, so aPath is unchanged.
    /// </summary>
    public static Vector3 RemoveNavMeshLength(NavMeshPath aPath, float aLength) {

        if ( aPath.corners.Length == 0 )
        {
            return Vector3.zero;
        }

        List<Vector3> list = aPath.corners.ToList();

        float removed = 0;

        for (int i = list.Count - 2; i >= 0; i--)
        {
            Vector3 direction = list[i + 1] - list[i];
            float mag = direction.magnitude;
            float remaining = aLength - removed;

            if (mag > remaining)
            {
                list[i + 1] = list[i] + direction.normalized * (mag - remaining);
                break;
            }

            removed += mag;
            list.RemoveAt(i + 1);
        }

        return list[list.Count - 1];
    }

    /// <summary>
    /// Null entries and paths with no corners (which measure -1) are skipped; returns null when no
    /// path is left.
    /// </summary>
    public static NavMeshPath GetShortestPath(List<NavMeshPath> aPaths)
    {
        NavMeshPath shortestPath = null;
        float shortestPathLength = float.PositiveInfinity;

        for (int i = 0; i < aPaths.Count; i++)
        {
            NavMeshPath currentPath = aPaths[i];

            if (currentPath == null)
                continue;

            float currentPathLength = NavMeshUtil.GetNavMeshPathLength(currentPath);
            // Strict < keeps the earlier path on ties.
            if (currentPathLength >= 0 && currentPathLength < shortestPathLength)
            {
                shortestPathLength = currentPathLength;
                shortestPath = currentPath;
            }
        }

        return shortestPath;
    }
}
