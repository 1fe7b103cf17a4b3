/*
 * Rebuilds a mesh from the radius and angle fields through SectorMeshCreator every frame and
 * assigns it to the MeshFilter. The gizmo callbacks build another mesh with the same arguments and
 * draw each of its triangles as world-space lines: gray normally, green when the object is
 * selected.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer),typeof(MeshFilter))]
public class SectorMesh : MonoBehaviour
{
    MeshFilter meshFilter;
    public float radius = 2;
    [Range(0,360)]
    public float angleDegree = 100;
    public int segDegree = 10;
    public int angleDegreePrecision = 1000;
    public int radiusPrecision = 1000;
    SectorMeshCreator creator = new SectorMeshCreator();

    [ExecuteInEditMode]
    void Awake()
    {
        meshFilter = GetComponent<MeshFilter>();
    }

    void Update()
    {
        // A negative radius is clamped to zero before it reaches the creator, and the field itself
        // keeps the clamped value.
        if(radius<0)
        {
            radius = 0;
        }
        // The segment count is angleDegree divided by segDegree with the fraction dropped: 100 /
        // 10 gives 10, and 105 / 10 also gives 10.
        meshFilter.mesh = creator.CreateMesh(radius, angleDegree, (int)(angleDegree / segDegree), angleDegreePrecision, radiusPrecision);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.gray;
        DrawMesh();
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        DrawMesh();
    }

    void DrawMesh()
    {
        // Builds its own mesh with the same arguments instead of reading meshFilter, so it does
        // not depend on Awake having run.
        Mesh mesh = creator.CreateMesh(radius, angleDegree,  (int)(angleDegree/segDegree),angleDegreePrecision,radiusPrecision);
        int[] triangles = mesh.triangles;
        // The triangles array holds index triples, so each step of 3 draws the three edges of one
        // triangle.
        for (int i = 0; i < triangles.Length; i+=3)
        {
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i + 1]]));
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i]]), convert2World(mesh.vertices[triangles[i + 2]]));
            Gizmos.DrawLine(convert2World(mesh.vertices[triangles[i + 1]]), convert2World(mesh.vertices[triangles[i + 2]]));
        }
    }

    Vector3 convert2World(Vector3 src)
    {
        // TransformPoint turns local mesh vertices into world positions, so the wires follow the
        // object's position, rotation and scale.
        return transform.TransformPoint(src); 
    }
}
