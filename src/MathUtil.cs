/*
 * Static geometry and time helpers on Unity vectors: angle wrapping, projecting a point onto a
 * line or clamping it to a segment, distance tests, an oriented box center, bounds corners, and
 * checks of whether points lie inside a camera's view frustum. Collider-based checks turn each
 * collider's world bounds into eight corner points through GetBoundsPosList and GetBoundsCorners,
 * then test those points against the frustum planes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;



public class MathUtil
{
	/// <summary>
	/// Wraps an angle into [0, 360) by repeated steps of 360, for example -30 becomes 330 and 725
	/// becomes 5; large values take one step per turn.
	/// </summary>
	public static float NormalizeAngle( float aAngle )
	{
		for ( ; aAngle < 0; aAngle += 360f ) ;
		for ( ; aAngle >= 360; aAngle -= 360 ) ;

		return aAngle;
	}

	private static readonly DateTime sTimeOrigin = DateTime.UtcNow;

	public static float CurrentTimeInSeconds
	{
		get
		{
			// Seconds since this class was first used, small enough to keep fine float precision.
			return (float)(DateTime.UtcNow - sTimeOrigin).TotalSeconds;
		}
	}

    public static Vector3 ProjectPointOnLine(Vector3 linePoint, Vector3 lineVec, Vector3 point)
    {
        // get vector from point on line to point in space
        var linePointToPoint = point - linePoint;

        // The dot product is the distance along the line only if lineVec has unit length, which
        // ProjectPointOnLineSegment ensures by passing dir.normalized.
        var t = Vector3.Dot(linePointToPoint, lineVec);

        return linePoint + lineVec * t;
    }

    public static Vector3 ProjectPointOnLineSegment(Vector3 linePoint1, Vector3 linePoint2, Vector3 point)
    {

        var dir = linePoint2 - linePoint1;
        var ptnLine = ProjectPointOnLine(linePoint1, dir.normalized, point);
        // Turns the segment side into a clamp: inside keeps the projection, behind point 1 snaps
        // to point 1, past point 2 snaps to point 2.
        int wichSide = PointOnWhichSideOfLineSegment(linePoint1, linePoint2, ptnLine);
        if (wichSide == 0)
            return ptnLine;
        if (wichSide == 1)
            return linePoint1;
        if (wichSide == 2)
            return linePoint2;
        return Vector3.zero;
    }
    // 0 = aout de la ligne, 1= dans le sens du 1 , 2 = dans le sens du 2
    public static int PointOnWhichSideOfLineSegment(Vector3 linePoint1, Vector3 linePoint2, Vector3 point)
    {
        var lineDir = linePoint2 - linePoint1;
        var dirToPoint = point - linePoint1; // "From" point to "point"
        // A dot product of exactly zero or less counts as behind point 1. Example: segment (0,0,0)
        // to (2,0,0) and point (3,0,0) give a dot of 6 and a distance of 3, which is more than 2,
        // so the result is 2.
        if (Vector3.Dot(dirToPoint, lineDir) > 0){ // Point is in front of from1
            if (dirToPoint.magnitude <= lineDir.magnitude) 
               return 0; // Point is in segment
            else
                return 2; // Point is in front of 2
        }
        else 
            return 1; // Point is behind 1
    }

    public static bool IsWithinDistance( Vector3 aPos, List<Vector3> aOtherPos, float aDistance )
    {
        if ( aOtherPos == null )
        {
            return false;
        }

        for ( int i = 0; i < aOtherPos.Count; i++ )
        {
            // Returns on the first position within range, inclusive of aDistance; a null or empty
            // list gives false.
            if ( Vector3.Distance( aPos, aOtherPos[ i ] ) <= aDistance )
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Moves the points into aOri's local space, takes the axis-aligned min and max there, and maps
    /// their midpoint back to world space. This gives the center of a box aligned with aOri; an
    /// empty list leaves infinite bounds and NaN components.
    /// </summary>
    public static Vector3 ComputeOBBCenter( Transform aOri, List<Vector3> aPoints )
    {

        List<Vector3> points = new List<Vector3>();

        for ( int i = 0; i < aPoints.Count; i++ )
        {
            points.Add( aOri.InverseTransformPoint( aPoints[ i ] ) );
        }

        float xMax = float.NegativeInfinity, yMax = float.NegativeInfinity, zMax = float.NegativeInfinity;
        float xMin = float.PositiveInfinity, yMin = float.PositiveInfinity, zMin = float.PositiveInfinity;

        for ( int i = 0; i < points.Count; i++ )
        {

            Vector3 p = points[i];

            if (p.x > xMax)
                xMax = p.x;
            if (p.x < xMin)
                xMin = p.x;

            if (p.y > yMax)
                yMax = p.y;
            if (p.y < yMin)
                yMin = p.y;

            if (p.z > zMax)
                zMax = p.z;
            if (p.z < zMin)
                zMin = p.z;
        }

        float midX = xMin + (xMax - xMin) / 2f;
        float midY = yMin + (yMax - yMin) / 2f;
        float midZ = zMin + (zMax - zMin) / 2f;


        Vector3 finalPos = new Vector3( midX, midY, midZ );

        return aOri.TransformPoint( finalPos );
    }

    public static List<Vector3> GetBoundsCorners( Bounds aBounds )
    {

        List<Vector3> output = new List<Vector3>();

        Vector3 min = aBounds.min;
        Vector3 max = aBounds.max;

        // The eight corners are ordered as min, max, then the three corners with one max
        // coordinate, then the three with two.
        output.Add( min );
        output.Add( max );

        output.Add( new Vector3( min.x, min.y, max.z ) );
        output.Add( new Vector3( min.x, max.y, min.z ) );
        output.Add( new Vector3( max.x, min.y, min.z ) ); 

        output.Add( new Vector3( min.x, max.y, max.z ) );
        output.Add( new Vector3( max.x, min.y, max.z ) );
        output.Add( new Vector3( max.x, max.y, min.z ) );

        return output;
    }

    /// <summary>
    /// Flattens the points to the XZ plane and compares every ordered pair. It returns the
    /// difference vector of the widest pair, not a point; because the test is &gt;=, a later pair
    /// of equal length wins. With fewer than two distinct points it returns zero.
    /// </summary>
    public static Vector3 GetFarthestPointSegment( List<Vector3> aPoint )
    {
        // as x, z only
        Vector3 result = Vector3.zero;
        float currentDistance = 0f;

        List<Vector3> points = new List<Vector3>();
        for (int i = 0; i < aPoint.Count; i++)
        {
            points.Add(new Vector3(aPoint[i].x, 0, aPoint[i].z));
        }

        for ( int i = 0; i < points.Count; i++ )
        {
            for (int j = 0; j < points.Count; j++)
            {
                if ( points[ i ] != points[ j ] )
                {
                    Vector3 tempPointA = points[ j ] - points[ i ];
                    float tempDistance = tempPointA.sqrMagnitude;

                    if ( tempDistance >= currentDistance )
                    {
                        currentDistance = tempDistance;
                        result = tempPointA;
                    }
                }
            }
        }

        return result;
    }

    public static List<Vector3> GetBoundsPosList( List<Collider> aCollider )
    {

        List<Vector3> result = new List<Vector3>();

        for ( int i = 0; i < aCollider.Count; i++ )
        {
            result.AddRange( GetBoundsCorners( aCollider[ i ].bounds ) );
        }

        return result;
    }

    public static bool IsFramingEverything( Camera aCamera, List<Collider> aCollidersToFrame, List<Vector3> aPointsToFrame )
    {

        List<Vector3> allpoints = aPointsToFrame;
        allpoints.AddRange( GetBoundsPosList( aCollidersToFrame ) );

        // Unity's frustum planes face inward, so GetSide is true for points inside; one point
        // outside any of the six planes fails the whole check.
        var planes = GeometryUtility.CalculateFrustumPlanes(aCamera);

        for (int i = 0; i < planes.Length; i++)
        {
            for (int p = 0; p < allpoints.Count; p++)
            {
                if (!planes[i].GetSide(allpoints[p]))
                {
                    // point not inside
                    return false;
                }
            }
        }

        return true;
    }

    public static bool IsInFrustum(Camera aCamera, List<Collider> aColliders, List<Vector3> aPos)
    {

        // aPos is copied so that the collider corners are not appended to the caller's list; a
        // null aPos is allowed.
        List<Vector3> posToTest = new List<Vector3>();

        if (aPos != null)
        {
            for (int i = 0; i < aPos.Count; i++)
            {
                posToTest.Add( aPos[ i ] );
            }
        }

        posToTest.AddRange( GetBoundsPosList( aColliders ) );

        for ( int i = 0; i < posToTest.Count; i++ )
        {
            // True only if every point lies inside; no points at all gives true. The planes are
            // recomputed for each point.
            if (!IsInFrustum( aCamera, posToTest[ i ] ))
            {
                return false;
            }
        }

        return true;
    }

    public static bool IsInFrustum(Camera aCamera, Vector3 aPos )
    {
        var planes = GeometryUtility.CalculateFrustumPlanes(aCamera);

        for ( int i = 0; i < planes.Length; i++ )
        {
            if ( !planes[ i ].GetSide( aPos ) )
            {
                return false;
            }
        }

        return true;
    }

}
