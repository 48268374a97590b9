/*
 * Static Bézier evaluators for two, three or four control points using Bernstein weights. At t = 0
 * they return P0 and at t = 1 the last point; t is not clamped.
 */
using UnityEngine;

/// <summary>
/// 贝塞尔曲线：工具类
/// </summary>
public class Cyvotor_BezierCurveTools
{
	///线型贝塞尔曲线
	public static Vector3 GetBezierCurvePoint(Vector3 P0, Vector3 P1, float t)
	{
		float temp = 1 - t;
		return temp * P0 + P1 * t;
	}
	///二阶贝塞尔曲线
	public static Vector3 GetBezierCurvePoint(Vector3 P0, Vector3 P1, Vector3 P2, float t)
	{
		float temp = (1 - t) * (1 - t);
		float temp1 = (t) * (1 - t);
		float temp2 = (t) * (t);
		// At t = 0.5 the weights are 0.25, 0.5 and 0.25, giving a quarter of P0, half of P1 and a
		// quarter of P2.
		return P0 * temp + 2 * P1 * temp1 + P2 * temp2;
	}
	///三阶贝塞尔曲线
	public static Vector3 GetBezierCurvePoint(Vector3 P0, Vector3 P1, Vector3 P2, Vector3 P3, float t)
	{
		float temp = (1 - t) * (1 - t) * (1 - t);
		float temp1 = (1 - t) * (1 - t) * t;
		float temp2 = (1 - t) * t * t;
		float temp3 = t * t * t;
		return P0 * temp + 3 * P1 * temp1 + 3 * P2 * temp2 + P3 * temp3;
	}
}
