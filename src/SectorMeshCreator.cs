using UnityEngine;

/// <summary>
/// Builds the flat sector (pie slice) mesh that SectorMesh shows for a skill range: a fan in the XZ
/// plane around the local origin, centred on +Z, angleDegree wide and radius long, in segments
/// triangles. The last mesh is kept and returned again while radius and angle, compared at the
/// given precisions (1000 means to a thousandth), and the segment count stay the same, because
/// SectorMesh asks for it every frame.
/// </summary>
public class SectorMeshCreator
{
    private float radius;
    private float angleDegree;
    private int segments;
    private Mesh cacheMesh;

    public Mesh CreateMesh(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
    {
        if (checkDiff(radius, angleDegree, segments, angleDegreePrecision, radiusPrecision))
        {
            Mesh newMesh = create(radius, angleDegree, segments);
            if (newMesh != null)
            {
                cacheMesh = newMesh;
                this.radius = radius;
                this.angleDegree = angleDegree;
                this.segments = segments;
            }
        }
        return cacheMesh;
    }

    private Mesh create(float radius, float angleDegree, int segments)
    {
        // At least one triangle, so a sector narrower than one segment step still shows.
        if (segments <= 0)
        {
            segments = 1;
        }

        Mesh mesh = new Mesh();
        Vector3[] vertices = new Vector3[segments + 2];
        Vector2[] uvs = new Vector2[segments + 2];
        vertices[0] = Vector3.zero;
        uvs[0] = new Vector2(0.5f, 0.5f);

        float angleRad = angleDegree * Mathf.Deg2Rad;
        float angleCur = -angleRad / 2;
        float angleDelta = angleRad / segments;
        for (int i = 1; i < vertices.Length; i++)
        {
            float sin = Mathf.Sin(angleCur);
            float cos = Mathf.Cos(angleCur);
            vertices[i] = new Vector3(radius * sin, 0, radius * cos);
            uvs[i] = new Vector2(0.5f + sin * 0.5f, 0.5f + cos * 0.5f);
            angleCur += angleDelta;
        }

        int[] triangles = new int[segments * 3];
        for (int i = 0, vi = 1; i < triangles.Length; i += 3, vi++)
        {
            triangles[i] = 0;
            triangles[i + 1] = vi;
            triangles[i + 2] = vi + 1;
        }

        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.uv = uvs;
        mesh.RecalculateNormals();
        mesh.RecalculateBounds();
        return mesh;
    }

    private bool checkDiff(float radius, float angleDegree, int segments, int angleDegreePrecision, int radiusPrecision)
    {
        return cacheMesh == null
            || segments != this.segments
            || (int)((angleDegree - this.angleDegree) * angleDegreePrecision) != 0
            || (int)((radius - this.radius) * radiusPrecision) != 0;
    }
}
