/*
 * A Bézier curve through its two, three or four control points. GetPointInCurve evaluates it with
 * the matching Cyvotor_BezierCurveTools overload; curveLenght sums short chords along it.
 */
using UnityEngine;

/// <summary>
/// 贝塞尔曲线
/// </summary>
public class Cyvotor_BezierCurve : MonoBehaviour
{
	public Transform[] points;//控制点
	const int lengthSamples = 100;//计算长度时的分段数

	//曲线长度
	public float curveLenght
	{
		get
		{
			float length = 0;
			Vector3 last = GetPointInCurve(0);
			for (int i = 1; i <= lengthSamples; i++)
			{
				Vector3 point = GetPointInCurve(i * 1.0f / lengthSamples);
				length += Vector3.Distance(last, point);
				last = point;
			}
			return length;
		}
	}

	public Vector3 GetPointInCurve(float t)
	{
		if (points.Length == 2)
		{
			return Cyvotor_BezierCurveTools.GetBezierCurvePoint(points[0].position, points[1].position, t);
		}
		if (points.Length == 3)
		{
			return Cyvotor_BezierCurveTools.GetBezierCurvePoint(points[0].position, points[1].position, points[2].position, t);
		}
		return Cyvotor_BezierCurveTools.GetBezierCurvePoint(points[0].position, points[1].position, points[2].position, points[3].position, t);
	}
}
