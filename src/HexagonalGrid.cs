/*
 * Stores data in a cube-coordinate hexagonal grid, where grid positions run from -Size/2 to
 * +Size/2 on each axis and are shifted by RoofCeilingSize into a Size-cubed array. Lookups by grid
 * position convert first, neighbour queries use the six cube directions, and Copy duplicates every
 * occupied cell through BaseData's Copy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HexagonalGrid<T> where T : BaseData
{
    public int Size = 0;
    public int RoofCeilingSize = 0;

    public T[, ,] Grid;

    public HexagonalGrid(int aGridsize)
    {
        Size = aGridsize;
        // Integer half of Size: Size 7 gives 3, so grid coordinates -3..3 map to array indices
        // 0..6.
        RoofCeilingSize = Size / 2;
        Grid = new T[Size, Size, Size];
    }

    public HexagonalGrid<T> Copy()
    {
        HexagonalGrid<T> HexGridCopy = new HexagonalGrid<T>(Size);
        for (int x = 0; x < Size; ++x)
        {
            for (int y = 0; y < Size; y++)
            {
                for (int z = 0; z < Size; z++)
                {
                    if (Grid[x, y, z] != null)
                    {
                        // Null cells stay null; every occupied cell gets its own copy rather than
                        // the same reference.
                        HexGridCopy.Grid[x, y, z] = Grid[x, y, z].Copy<T>();
                    }
                }
            }
        }

        return HexGridCopy;
    }

    public void AddGridElement(Vector3 aGridPosition, T aTObject, bool aIsArrayPosition = false)
    {
        Vector3 arrayPosition = aIsArrayPosition ? aGridPosition : ConvertGridPositionToArrayPosition(aGridPosition);

        // The float components are truncated by the int casts, so positions should hold whole
        // numbers; no range check is made here.
        Grid[(int)arrayPosition.x, (int)arrayPosition.y, (int)arrayPosition.z] = (T)Convert.ChangeType(aTObject, typeof(T));
    }

    public Vector3 ConvertGridPositionToArrayPosition(Vector3 aGridVector)
    {
        return new Vector3(aGridVector.x + RoofCeilingSize, aGridVector.y + RoofCeilingSize, aGridVector.z + RoofCeilingSize);
    }

    public Vector3 ConvertArrayPositionToGridPosition(Vector3 aArrayPosition)
    {
        return new Vector3(aArrayPosition.x - RoofCeilingSize, aArrayPosition.y - RoofCeilingSize, aArrayPosition.z - RoofCeilingSize);
    }

    public T GetElementAtGridPosition(Vector3 aGridPosition)
    {
        Vector3 arrayPosition = ConvertGridPositionToArrayPosition(aGridPosition);
        // Out-of-range positions return default(T); the || short-circuits before the array read,
        // so out-of-range indices are never touched.
        if (Mathf.Abs(aGridPosition.x) > RoofCeilingSize ||
            Mathf.Abs(aGridPosition.y) > RoofCeilingSize
            || Mathf.Abs(aGridPosition.z) > RoofCeilingSize
            || !IsThereElementAtArrayPosition(arrayPosition))
        {
            return default(T);
        }
        return Grid[(int)arrayPosition.x, (int)arrayPosition.y, (int)arrayPosition.z];
    }

    public bool IsThereElementAtArrayPosition(Vector3 aArrayPosition)
    {
        return (Grid[(int)aArrayPosition.x, (int)aArrayPosition.y, (int)aArrayPosition.z] != null);
    }

    public bool IsThereElementAtGridPosition(Vector3 aGridPosition)
    {
        Vector3 arrayPosition = ConvertGridPositionToArrayPosition(aGridPosition);
        // Unlike GetElementAtGridPosition, there is no range check: the position must lie within
        // plus or minus RoofCeilingSize on each axis.
        return (Grid[(int)arrayPosition.x, (int)arrayPosition.y, (int)arrayPosition.z] != null);
    }
    public List<T> GetNeighbors(Vector3 aGridPosition)
    {
        // Each offset sums to zero, keeping x + y + z constant, so neighbours stay on the same
        // cube-coordinate plane as the start tile.
        Vector3[] Directions = new Vector3[6]
            {
            new Vector3(1, -1, 0),
            new Vector3(1, 0, -1),
            new Vector3(0, 1, -1),
            new Vector3(-1, 1, 0),
            new Vector3(-1, 0, 1),
            new Vector3(0, -1, 1)
            };

        T GridTile;
        List<T> Neighbors = new List<T>();
        foreach (Vector3 direction in Directions)
        {
            GridTile = GetElementAtGridPosition(aGridPosition + direction);
            // Missing or out-of-range neighbours come back as null and are dropped, so edge tiles
            // return fewer than six.
            if (GridTile != null)
            {
                Neighbors.Add(GridTile);
            }
        }

        return Neighbors;
    }

}
