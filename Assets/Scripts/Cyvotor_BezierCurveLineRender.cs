/*
 * Samples the assigned Cyvotor_BezierCurve at even t steps into this object's LineRenderer, in
 * edit mode too. It redraws on enable, on inspector edits and whenever the transform's position
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(LineRenderer))]
[ExecuteInEditMode]//在编辑器状态下，也执行该类。方便测试用
public class Cyvotor_BezierCurveLineRender : MonoBehaviour
{
	public Cyvotor_BezierCurve bezierCurve;
	private LineRenderer lineRender;//绘制线条类
	private Vector3 pos;

	[Range(0.01f, 2)]
	public float pointDistance = 0.1f;//绘制线条的密度
	void Awake()
	{
		lineRender = GetComponent<LineRenderer>();
		pos = transform.position;
	}
	// Use this for initialization
	void OnEnable()
	{
		DrawLine();

	}

	// Update is called once per frame
	void Update()
	{

		if (transform.position != pos)
		{
			DrawLine();
			pos = transform.position;
		}
	}
	void DrawLine()
	{
		if (bezierCurve == null)
		{
			return;
		}
		// Fetched again here because OnValidate can run before Awake has cached it.
		if (lineRender == null)
		{
			lineRender = GetComponent<LineRenderer>();
		}
		if (lineRender == null)
		{
			return;
		}

		//用贝塞尔曲线上的点，模拟一条线段。贝塞尔曲线长度: curveLenght
		//每间隔 pointDistance 的距离，用一个断点代替。断点数量为:count
		int count = (int)(bezierCurve.curveLenght / pointDistance);//断点数量
		// The count is truncated: a length of 5 with pointDistance 0.1 gives 50 segments and 51
		// points at t = 0, 0.02 … 1. A curve shorter than pointDistance gives 0 and leaves the
		// line as it was.
		if (count > 0)
		{
			lineRender.positionCount = count + 1;//需要 n+1 个标记点
			for (int i = 0; i < count + 1; i++)
			{
				float t = i * 1.0f / count;//为了获取贝塞尔曲线上的点，需要传进去一个 0-1 的参数 
				t = t > 1 ? 1 : t;//t的最大值为1
				Vector3 bezierPoint = bezierCurve.GetPointInCurve(t);
				lineRender.SetPosition(i, bezierPoint);//这里没有做物体转向的处理，如果需要的话，需要使用 LookAt 方法处理！
			}
		}
	}
	//编辑器界面修改参数值。
	void OnValidate()
	{
		DrawLine();
	}
}
