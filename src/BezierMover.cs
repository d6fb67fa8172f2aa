using UnityEngine;

/// <summary>
/// Moves its object along the Bezier curve through points, from the first to the last in duration
/// seconds, while enabled, and stops at the end.
/// </summary>
public class BezierMover : MonoBehaviour
{
    public Transform[] points;
    public float duration;

    private float elapsed;

    // Update is called once per frame
    void Update()
    {
        if (elapsed < duration)
        {
            elapsed += Time.deltaTime;
            float t = elapsed < duration ? elapsed / duration : 1f;
            // De Casteljau: blends neighbouring points until one is left.
            Vector3[] p = new Vector3[points.Length];
            for (int a = 0; a < p.Length; a++)
            {
                p[a] = points[a].position;
            }
            for (int n = p.Length - 1; n > 0; n--)
            {
                for (int a = 0; a < n; a++)
                {
                    p[a] = p[a] + (p[a + 1] - p[a]) * t;
                }
            }
            transform.position = p[0];
        }
    }
}
