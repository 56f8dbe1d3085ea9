/*
 * Makes a mesh sway by shifting its upper vertices sideways a fixed amount each frame, first one
 * way and then the other.
 */
using UnityEngine;

public class paperSkew : MonoBehaviour
{
    private Mesh mesh;
    private int[] upperVecrtices;
    private Vector3[] verticesStart;
    private int i;
    private int j;
    private int movesCount;
    private bool toRight;

    /// <summary>
    /// Upper vertices are those with local y above zero, and their indices go into a two-slot
    /// array, so the mesh is expected to have exactly two of them.
    /// </summary>
    void Start()
    {
        upperVecrtices = new int[2];
        j = 0;

        mesh = GetComponent<MeshFilter>().mesh; 
        verticesStart = mesh.vertices;
        for (int t = 0; t < mesh.vertexCount; t++)
        {
            if(mesh.vertices[t].y > 0f)
            {
                upperVecrtices[j++] = t;
            }
        }
        movesCount = 3;
        toRight = true;
    }

    void Update()
    {
        Vector3[] vertices = mesh.vertices;

        // Starting from 3, the first swing is 2 frames right (+0.03), and every later swing is 6
        // frames (0.09). The top edge therefore moves between +0.03 and -0.06 of its start x,
        // counted per frame rather than per second.
        movesCount--;
        if(movesCount <= 0)
        {
            toRight = !toRight;
            movesCount = 6;
        }

        if (toRight)
        {
            vertices[upperVecrtices[0]].x += 0.015f;
            vertices[upperVecrtices[1]].x += 0.015f;
        }
        else
        {
            vertices[upperVecrtices[0]].x -= 0.015f;
            vertices[upperVecrtices[1]].x -= 0.015f;
        }
        mesh.vertices = vertices;
    }
}
