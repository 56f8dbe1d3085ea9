/*
 * Slides the parent object down 0.05 units every frame, frame-rate dependent, and Reset puts it
 * back where it was at Start.
 */
using UnityEngine;

public class paperMove : MonoBehaviour
{
    private Vector3 startPos;

    void Start()
    {
        startPos = transform.parent.position;
    }

    void Update()
    {
        transform.parent.Translate(0f, -0.05f, 0f);
    }

    internal void Reset()
    {
        transform.parent.position = startPos;
    }
}
