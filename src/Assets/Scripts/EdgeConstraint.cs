using UnityEngine;

/// <summary>
/// Shapes this object's EdgeCollider2D into a circle of Radius made of NumEdges straight segments.
/// </summary>
public class EdgeConstraint : MonoBehaviour
{
    public float Radius;
    [Range(2, 100)]
    public int NumEdges;
    // Use this for initialization
    void Start()
    {
        Generate();
    }

    /// <summary>
    /// Regenerates in the editor whenever Radius or NumEdges change.
    /// </summary>
    void OnValidate()
    {
        Generate();
    }

    void Generate()
    {
        // EdgeCollider2D component
        EdgeCollider2D edgeCollider = GetComponent<EdgeCollider2D>();
        // One extra point closes the loop. With NumEdges 4, the points sit at 0, 90, 180 and 270
        // degrees, then back at 0.
        Vector2[] points = new Vector2[NumEdges + 1];
        // Use this to loop through and generate the points
        for (int i = 0; i < NumEdges; ++i)
        {
            // 2 pi === 360
            float angle = 2.0f * Mathf.PI * i / NumEdges;
            float x = Radius * Mathf.Cos(angle);
            float y = Radius * Mathf.Sin(angle);

            points[i] = new Vector2(x, y);
        }
        // Loop round the circle - start and end points need to overlap in space (to avoid a hole)
        points[NumEdges] = points[0];
        edgeCollider.points = points;
    }


}
