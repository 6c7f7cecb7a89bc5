/*
 * Marks places on a planet mesh by tile type through vertex colors. Start copies the mesh vertices
 * and builds a matching all-zero color array, and it must run before ChangeTileType.
 * ChangeTileType snaps a point to its nearest vertex and writes a color chosen by tile type there.
 * It then reapplies the whole color array and returns that type's material, and City also spawns a
 * model at the vertex, turned toward this object.
 */
using UnityEngine;




public class VerticesColorChange : MonoBehaviour
{
    public MeshFilter planetMeshFilter;
    Mesh planetMesh;

    public GameObject atomicVFX;
    public GameObject cityPrefab;

    public Material hexGrayedMat;
    public Material hexGreeneryMat;
    public Material hexCityMat;
    public Material hexWaterMat;

    Vector3[] vertices;
    Color32[] colors;

    void Start()
    {
        // Reading MeshFilter.mesh gives this object its own mesh instance, so color changes do not
        // alter the shared mesh asset.
        planetMesh = planetMeshFilter.mesh;
        vertices = planetMesh.vertices;

        colors = new Color32[vertices.Length];
        for (int i = 0; i < colors.Length; i++)
            colors[i] = new Color32(0, 0, 0, 0);
    }

    /// <summary>
    /// Scans every vertex by squared distance. Ties keep the lowest index, and an empty vertex
    /// array yields 0.
    /// </summary>
    int NearestVertexTo(Vector3 point)
    {
        float minDistanceSqr = Mathf.Infinity;
        int i = 0;

        for (int num = 0; num < vertices.Length; num++)
        {
            Vector3 diff = point - vertices[num];
            float distSqr = diff.sqrMagnitude;
            if (distSqr < minDistanceSqr)
            {
                minDistanceSqr = distSqr;
                i = num;
            }
        }

        return i;
    }

    public Material ChangeTileType(Vector3 point, EGridTileType tileSwitchType)
    {
        // An unhandled type only prints a message and still returns the grayed material with
        // colors unchanged.
        var material = hexGrayedMat;


        switch (tileSwitchType)
        {
            case EGridTileType.Normal:
                colors[NearestVertexTo(point)] = new Color32(0, 0, 0, 0);

                material = hexGrayedMat;
                break;
            case EGridTileType.Ocean:
                colors[NearestVertexTo(point)] = new Color32(0, 255, 255, 0);

                material = hexWaterMat;
                break;
            case EGridTileType.Greenery:
                colors[NearestVertexTo(point)] = new Color32(0, 255, 0, 0);
                material = hexGreeneryMat;
                break;



            case EGridTileType.City:
                colors[NearestVertexTo(point)] = new Color32(255, 255, 0, 0);

                var cityModel = Instantiate(cityPrefab, vertices[NearestVertexTo(point)], Quaternion.identity);
                cityModel.transform.LookAt(transform, -Vector3.forward);

                material = hexCityMat;
                break;

            default:
                print("Something went wrong mate.");
                break;
        }

        // The colors array keeps its values between calls, so each change adds to the earlier
        // ones.
        planetMesh.colors32 = colors;

        return material;
    }
}
