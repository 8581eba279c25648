/*
 * Cuts a MeshCollider's mesh down to the triangles that face up (or down, when topCollision is
 * false) within maxAngle degrees, so only those faces collide. Start checks each triangle's
 * world-space normal and assigns a new mesh built from the surviving triangle indices.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof (MeshCollider))]
public class PlatformCollision : MonoBehaviour
{
    public bool topCollision = true;
    public float maxAngle = 45;

    // Use this for initialization
    void Start()
    {
        // Comparing the dot product with the cosine avoids computing angles: with maxAngle 45,
        // minCos is about 0.707, so a face tilted 60 degrees (dot 0.5) is dropped.
        float minCos = Mathf.Cos(maxAngle * Mathf.Deg2Rad);
        MeshCollider meshCollider = GetComponent<MeshCollider>();

        if (meshCollider == null) {
            Debug.LogError("PlatformCollision needs a MeshCollider");
            return;
        }

        Mesh mesh = new Mesh();

        var vertices = meshCollider.sharedMesh.vertices;
        var triangles = new List<int>(meshCollider.sharedMesh.triangles);

        // Walks the triangles from the end, with i as each triangle's last index, so RemoveAt only
        // shifts indices already visited.
        for (int i = triangles.Count - 1; i >= 0; i -= 3) {
            Vector3 v0 = transform.TransformPoint(vertices[triangles[i - 2]]);
            Vector3 v1 = transform.TransformPoint(vertices[triangles[i - 1]]);
            Vector3 v2 = transform.TransformPoint(vertices[triangles[i]]);

            Vector3 normal = Vector3.Cross(v2 - v1, v0 - v1).normalized;

            if ((topCollision && Vector3.Dot(normal, Vector3.up) <= minCos)
                || (!topCollision && Vector3.Dot(normal, -Vector3.up) <= minCos)) {
                triangles.RemoveAt(i);
                triangles.RemoveAt(i - 1);
                triangles.RemoveAt(i - 2);
            }
        }

        mesh.vertices = vertices;
        mesh.triangles = triangles.ToArray();
        meshCollider.sharedMesh = mesh;
    }
}
