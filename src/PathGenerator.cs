using System.Collections.Generic;
using UnityEngine;

public static class PathGenerator
{
    /// <summary>
    /// segments + 1 points on the Bezier curve of the control points, first to last.
    /// </summary>
    public static List<Vector3> GetSmoothPoints(Vector3[] controlPoints, int segments)
    {
        var points = new List<Vector3>();
        for (var i = 0; i <= segments; i++)
        {
            var t = (float)i / segments;
            var level = (Vector3[])controlPoints.Clone();
            for (var count = level.Length - 1; count > 0; count--)
            {
                for (var k = 0; k < count; k++)
                {
                    level[k] = level[k] * (1f - t) + level[k + 1] * t;
                }
            }
            points.Add(level[0]);
        }
        return points;
    }
}
