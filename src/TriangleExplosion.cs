/*
 * Shatters an object into one physics fragment per triangle. SplitMesh disables the collider and
 * reads the mesh from a MeshFilter or a SkinnedMeshRenderer. It then spawns a short-lived rigid
 * body for each triangle of each submesh, hides the original renderer, and after one second
 * optionally destroys the object. It must be run with StartCoroutine, as HammerTrigger does, for
 * the wait and the destroy to happen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriangleExplosion : MonoBehaviour
{

    public IEnumerator SplitMesh(bool destroy)
    {

        // An object with neither mesh waits one frame, then is hidden and destroyed without fragments.
        if (GetComponent<MeshFilter>() == null && GetComponent<SkinnedMeshRenderer>() == null)
        {
            yield return null;
        }
        if (GetComponent<Collider>())
        {
            // The collider is turned off first so nothing, such as the hammer, can trigger on the
            // object again while it breaks.
            GetComponent<Collider>().enabled = false;
        }
        Mesh M = new Mesh();
        if (GetComponent<MeshFilter>())
        {
            // The mesh property gives this object its own mesh instance. The skinned path reads
            // the shared asset, so it uses the bind-pose vertices rather than the animated pose.
            M = GetComponent<MeshFilter>().mesh;
        }
        else if (GetComponent<SkinnedMeshRenderer>())
        {
            M = GetComponent<SkinnedMeshRenderer>().sharedMesh;
        }
        Material[] materials = new Material[0];
        if (GetComponent<MeshRenderer>())
        {
            materials = GetComponent<MeshRenderer>().materials;
        }
        else if (GetComponent<SkinnedMeshRenderer>())
        {
            materials = GetComponent<SkinnedMeshRenderer>().materials;
        }

        // The mesh needs normals and UVs for every vertex, since each index below is looked up in
        // all three arrays.
        Vector3[] verts = M.vertices;
        Vector3[] normals = M.normals;
        Vector2[] uvs = M.uv;
        for (int submesh = 0; submesh < M.subMeshCount; submesh++)
        {

            int[] indices = M.GetTriangles(submesh);

            // Every three indices form one triangle: a submesh with 36 indices yields 12 fragments
            // named Triangle 0 to Triangle 11.
            for (int i = 0; i < indices.Length; i += 3)
            {
                Vector3[] newVerts = new Vector3[3];
                Vector3[] newNormals = new Vector3[3];
                Vector2[] newUvs = new Vector2[3];
                for (int n = 0; n < 3; n++)
                {
                    int index = indices[i + n];
                    newVerts[n] = verts[index];
                    newUvs[n] = uvs[index];
                    newNormals[n] = normals[index];
                }

                Mesh mesh = new Mesh();
                mesh.vertices = newVerts;
                mesh.normals = newNormals;
                mesh.uv = newUvs;

                // The second triangle repeats the vertices in reverse winding, so the fragment
                // renders from both sides.
                mesh.triangles = new int[] { 0, 1, 2, 2, 1, 0 };

                GameObject GO = new GameObject("Triangle " + (i / 3));
                GO.layer = LayerMask.NameToLayer("Particle");
                GO.transform.position = transform.position;
                GO.transform.rotation = transform.rotation;
                // The renderer must have one material per submesh, since the submesh index picks
                // the material.
                GO.AddComponent<MeshRenderer>().material = materials[submesh];
                GO.AddComponent<MeshFilter>().mesh = mesh;

                GO.AddComponent<BoxCollider>();

                Vector3 explosionPos = new Vector3(transform.position.x + Random.Range(-0.1f, 0.1f), transform.position.y + Random.Range(0.0f, 0.1f), transform.position.z + Random.Range(-0.1f, 0.1f));
                // The integer overload returns 30 to 49. The blast center is jittered up to 0.1
                // around the object, with a radius of 5.
                GO.AddComponent<Rigidbody>().AddExplosionForce(Random.Range(30, 50), explosionPos, 5.0f);

                // Fragments and their meshes live 0.2 to 0.7 seconds, all gone before the 1-second
                // wait ends.
                float life = 0.2f + Random.Range(0.0f, 0.5f);
                Destroy(GO, life);
                Destroy(mesh, life);
            }
        }
        // The original is hidden after its fragments exist, so it vanishes as its pieces appear.
        if (GetComponent<Renderer>())
        {
            GetComponent<Renderer>().enabled = false;
        }

        yield return new WaitForSeconds(1.0f);

        // The gameObject null check covers the object already being destroyed during the wait.
        if (destroy && gameObject != null)
        {
            Destroy(gameObject);
        }
    }
}
