using UnityEngine;
using Xunit;

public class BezierTests : EngineTest
{
    static Cyvotor_BezierCurve Curve(params Vector3[] at)
    {
        var go = new GameObject("curve");
        var curve = go.AddComponent<Cyvotor_BezierCurve>();
        curve.points = new Transform[at.Length];
        for (int i = 0; i < at.Length; i++)
        {
            curve.points[i] = new GameObject("point" + i).transform;
            curve.points[i].position = at[i];
        }
        return curve;
    }

    [Fact]
    public void LineRenderDrawsTheThreePointCurveWhenEnabled()
    {
        var curve = Curve(new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(2, 0, 0));
        var go = Inactive("line");
        var line = go.AddComponent<LineRenderer>();
        var render = go.AddComponent<Cyvotor_BezierCurveLineRender>();
        render.bezierCurve = curve;
        render.pointDistance = 0.5f;
        go.SetActive(true);

        int count = (int)(curve.curveLenght / 0.5f);
        Assert.Equal(5, count); // the arc is about 2.96 long
        Assert.Equal(count + 1, line.positionCount);
        Assert.Equal(new Vector3(0, 0, 0), line.GetPosition(0));
        Assert.Equal(Cyvotor_BezierCurveTools.GetBezierCurvePoint(curve.points[0].position, curve.points[1].position, curve.points[2].position, 0.4f), line.GetPosition(2));
        Assert.Equal(new Vector3(2, 0, 0), line.GetPosition(count));
    }
}
