/*
 * The deer's path: a quadratic Bezier curve from start to end through a control point raised above
 * their middle. Its x runs evenly from start.x to end.x, so past t = 1 it goes on beyond end.x.
 */
using UnityEngine;

public class Bezier
{
    /// <summary>
    /// 控制点在起点和终点中间的上方
    /// </summary>
    private static float height = 2f;

    /// <summary>
    /// 曲线上t处的点，t为0在start，t为1在end
    /// </summary>
    public static Vector3 BezierCurve(Vector3 start, Vector3 end, float t)
    {
        Vector3 control = (start + end) * 0.5f + Vector3.up * height;
        float u = 1 - t;
        return start * (u * u) + control * (2 * u * t) + end * (t * t);
    }
}
