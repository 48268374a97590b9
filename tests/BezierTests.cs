/*
 * Builds Bezier curves from plain GameObjects whose transforms act as control points. The tests
 * check the curve's evaluation and length, the line renderer that samples it, and a mover that
 * travels along it. Curve creates one transform per given position in order, so the number of
 * arguments decides the curve's degree.
 */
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
        var go = Scenes.Inactive("line");
        var line = go.AddComponent<LineRenderer>();
        var render = go.AddComponent<Cyvotor_BezierCurveLineRender>();
        render.bezierCurve = curve;
        render.pointDistance = 0.5f;
        go.SetActive(true);

        // The segment count is the whole number of pointDistance steps that fit in the curve
        // length, and the line holds one more position than that.
        int count = (int)(curve.curveLenght / 0.5f);
        Assert.Equal(5, count); // the arc is about 2.96 long
        Assert.Equal(count + 1, line.positionCount);
        Assert.Equal(new Vector3(0, 0, 0), line.GetPosition(0));
        // Position 2 of 5 segments matches the curve at t = 2/5 = 0.4, so the samples sit at t = i
        // / count.
        Assert.Equal(Cyvotor_BezierCurveTools.GetBezierCurvePoint(curve.points[0].position, curve.points[1].position, curve.points[2].position, 0.4f), line.GetPosition(2));
        Assert.Equal(new Vector3(2, 0, 0), line.GetPosition(count));
    }

    [Fact]
    public void TwoAndFourPointCurvesEvaluate()
    {
        Assert.Equal(new Vector3(1, 2, 0), Curve(new Vector3(0, 0, 0), new Vector3(2, 4, 0)).GetPointInCurve(0.5f));
        var cubic = Curve(new Vector3(0, 0, 0), new Vector3(0, 4, 0), new Vector3(4, 4, 0), new Vector3(4, 0, 0));
        // At t = 0.5 the cubic weights its points 1/8, 3/8, 3/8 and 1/8, giving x = 3/8*4 + 1/8*4
        // = 2 and y = 3/8*4 + 3/8*4 = 3.
        Assert.Equal(new Vector3(2, 3, 0), cubic.GetPointInCurve(0.5f));
        Assert.Equal(new Vector3(4, 0, 0), cubic.GetPointInCurve(1));
        Assert.Equal(4, Curve(new Vector3(0, 0, 0), new Vector3(0, 4, 0)).curveLenght, 3);
    }

    [Fact]
    public void LineRenderRedrawsWhenItsObjectMoves()
    {
        var curve = Curve(new Vector3(0, 0, 0), new Vector3(2, 0, 0));
        var go = Scenes.Inactive("line");
        var line = go.AddComponent<LineRenderer>();
        go.AddComponent<Cyvotor_BezierCurveLineRender>().bezierCurve = curve;
        go.SetActive(true);
        // With pointDistance left unset, this straight curve of length 2 yields 21 positions, and
        // the length-3 curve later yields 31.
        Assert.Equal(21, line.positionCount);

        curve.points[1].position = new Vector3(0, 3, 0);
        // Moving a control point alone does not redraw the line: the last position is still the
        // old end point.
        Engine.Frame();
        Assert.Equal(new Vector3(2, 0, 0), line.GetPosition(20));
        go.transform.position = new Vector3(5, 0, 0);
        // Moving the renderer's own object triggers the redraw, which picks up the new control
        // point.
        Engine.Frame();
        Assert.Equal(31, line.positionCount);
        Assert.Equal(new Vector3(0, 3, 0), line.GetPosition(30));
    }

    [Fact]
    public void BezierTestMovesToAndFroAlongTheCurve()
    {
        var curve = Curve(new Vector3(0, 0, 0), new Vector3(10, 0, 0));
        var mover = new GameObject("mover").AddComponent<BezierTest>();
        mover.curve = curve;
        // The mover covers about one unit per second. It reaches the far end of the 10-unit line
        // at 10 s and then heads back, so 2 s later it is near x = 8.
        Engine.Run(5);
        Assert.Equal(5, mover.transform.position.x, 1);
        Engine.Run(5);
        Assert.Equal(10, mover.transform.position.x, 1);
        Engine.Run(2);
        Assert.Equal(8, mover.transform.position.x, 1);
    }
}
