/*
 * Moves this object back and forth along the curve; t changes by 0.1 per second, so each pass
 * takes about ten seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BezierTest : MonoBehaviour
{

	public Cyvotor_BezierCurve curve;


	float t = 0;
	float speed = 1;
	// Use this for initialization
	void Start()
	{
		

	}

	// Update is called once per frame
	void Update()
	{
		//控制 t 参数在 0-1 之间往复移动
		t += Time.deltaTime * 0.1f * speed;
		if (t >= 1)
		{
			speed = -1;
		}
		if (t <= 0)
		{
			speed = 1;
		}
		//控制一个物体在贝塞尔曲线上，往复移动。（并没有做像追踪等问题，需要这么做的小伙伴需要自己处理关于方向的问题）

		transform.position = curve.GetPointInCurve(t);
	}
}
