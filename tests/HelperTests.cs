/*
 * Checks the fenladex helpers directly, mostly without scene objects. It covers rectangle cover of
 * a boolean grid, per-cell lists, the Mevent dispatcher, deferred promises, smooth noise, texture
 * fills, quad meshes, number and string formatting, weighted picks and the object pool. Most
 * expectations are hand-worked numbers that fix rounding, bounds and order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenladex;
using fenladex.util;
using Promises;
using UnityEngine;
using Xunit;

public class HelperTests : EngineTest
{
	[Fact]
	public void GridCoversTrueCellsWithRectanglesAndKeepsItsCells()
	{
		// Cells (0,0) and (1,0) merge into one 2-wide rectangle on row 0, and (2,1) stands alone;
		// Get outside the 3×2 grid is expected to return false.
		Grid grid = new Grid { Width = 3, Height = 2 };
		grid.Set(0, 0, true);
		grid.Set(1, 0, true);
		grid.Set(2, 1, true);

		Assert.Equal(new[] { new Rect(0, 0, 2, 1), new Rect(2, 1, 1, 1) }, grid.GetRectangles());
		Assert.True(grid.Get(0, 0) && grid.Get(2, 1));
		Assert.False(grid.Get(1, 1));
		Assert.False(grid.Get(3, 0) || grid.Get(-1, 0) || grid.Get(0, 2));
	}

	[Fact]
	public void GridRectangleGrowsDownOnlyWhenOneWide()
	{
		Grid grid = new Grid { Width = 2, Height = 2 };
		grid.Set(0, 0, true);
		grid.Set(0, 1, true);
		Assert.Equal(new[] { new Rect(0, 0, 1, 2) }, grid.GetRectangles());

		// With both columns set, the rows are covered by two 2-wide rectangles rather than one 2×2
		// block: growth downward is expected only for a one-wide run.
		grid.Set(1, 0, true);
		grid.Set(1, 1, true);
		Assert.Equal(new[] { new Rect(0, 0, 2, 1), new Rect(0, 1, 2, 1) }, grid.GetRectangles());
	}

	[Fact]
	public void GridContainerKeepsAListPerCell()
	{
		// Width 2 by height 3, so the first index runs 0..1 and the second 0..2. Duplicates are
		// kept, and Remove takes out only one of them, leaving a and b.
		GridContainer<string> cells = new GridContainer<string>(2, 3);
		cells.Add(1, 2, "a");
		cells.Add(1, 2, "a");
		cells.Add(1, 2, "b");
		cells.Remove(1, 2, "a");
		Assert.Equal(new[] { "a", "b" }, cells.Get(1, 2));
		Assert.Empty(cells.Get(0, 2));
		cells.Clear(1, 2);
		Assert.Empty(cells.Get(1, 2));
		Assert.True(cells.Valid(1, 2));
		Assert.False(cells.Valid(2, 0) || cells.Valid(0, 3) || cells.Valid(-1, 0));
	}

	class Ping : MeventBase { public string Name; }

	class Listener : IMeventListener<Ping>
	{
		public List<string> Heard;
		public Action<Ping> Then;

		public void OnMevent(Ping mevent)
		{
			Heard.Add(mevent.Name + mevent.DispatchIndex);
			if (Then != null) Then(mevent);
		}
	}

	[Fact]
	public void MeventListenersGetEachEventOnce()
	{
		List<string> heard = new List<string>();
		Listener a = new Listener { Heard = heard }, b = new Listener { Heard = heard }, c = new Listener { Heard = heard };
		MeventDispatcher<Ping> dispatcher = MeventDispatcher<Ping>.Instance;
		// b removes itself while x is being dispatched. c must still hear x, now at index 1, and a
		// is heard once even though it was added twice.
		b.Then = p => dispatcher.RemoveListener(b);
		dispatcher.AddListener(a);
		dispatcher.AddListener(a);
		dispatcher.AddListener(b);
		dispatcher.AddListener(c);
		dispatcher.DispatchMevent(new Ping { Name = "x" });
		// Only c remains for y and hears it at index 0; c is then removed too, so Instance keeps
		// none of this test's listeners.
		dispatcher.RemoveListener(a);
		dispatcher.DispatchMevent(new Ping { Name = "y" });
		dispatcher.RemoveListener(c);
		Assert.Equal(new[] { "x0", "x1", "x1", "y0" }, heard);
	}

	[Fact]
	public void MeventRaisedWithDelayInsideAListenerWaitsForTheCurrentOne()
	{
		List<string> heard = new List<string>();
		MeventDispatcher<Ping> dispatcher = MeventDispatcher<Ping>.Instance;
		bool delay = true;
		Listener a = new Listener { Heard = heard }, b = new Listener { Heard = heard };
		// With delay set, y is queued until x has reached every listener; without it, y runs to
		// the end inside a's call, with indices from 0, before b hears x.
		a.Then = p => { if (p.Name == "x") dispatcher.DispatchMevent(new Ping { Name = "y" }, delay); };
		dispatcher.AddListener(a);
		dispatcher.AddListener(b);
		dispatcher.DispatchMevent(new Ping { Name = "x" });
		Assert.Equal(new[] { "x0", "x1", "y0", "y1" }, heard);

		heard.Clear();
		delay = false;
		dispatcher.DispatchMevent(new Ping { Name = "x" });
		Assert.Equal(new[] { "x0", "y0", "y1", "x1" }, heard);
		dispatcher.RemoveListener(a);
		dispatcher.RemoveListener(b);
	}

	[Fact]
	public void PromiseRunsDoneAndAlwaysOnResolveBeforeAndAfterSettling()
	{
		List<string> calls = new List<string>();
		Deferred<int> deferred = new Deferred<int>();
		deferred.Done(v => calls.Add("done " + v));
		deferred.Fail(v => calls.Add("fail " + v));
		deferred.Always(() => calls.Add("always"));
		Assert.False(deferred.IsFulfilled);

		deferred.Resolve(5);
		// The second settle call is expected to be ignored, so rejecting after resolving runs no
		// fail callbacks.
		deferred.Reject(6);
		// Callbacks added after settling run at once if they match the outcome: late done and late
		// always run, and late fail does not.
		deferred.Done(() => calls.Add("late done")).Fail(() => calls.Add("late fail"));
		deferred.Always(new List<Action<int>> { v => calls.Add("late always " + v) });

		Assert.Equal(new[] { "done 5", "always", "late done", "late always 5" }, calls);
		Assert.True(deferred.IsResolved && deferred.IsFulfilled);
		Assert.False(deferred.IsRejected);
	}

	[Fact]
	public void PromiseRunsFailAndAlwaysOnReject()
	{
		List<string> calls = new List<string>();
		Deferred deferred = new Deferred();
		deferred.Fail(new List<Action<object>> { v => calls.Add("fail " + v), v => calls.Add("fail2 " + v) });
		deferred.Done(v => calls.Add("done"));
		deferred.Always(v => calls.Add("always " + v));
		deferred.Reject("no");
		deferred.Resolve("yes");
		Assert.Equal(new[] { "fail no", "fail2 no", "always no" }, calls);
		Assert.True(deferred.IsRejected && deferred.IsFulfilled);
		Assert.False(deferred.IsResolved);
	}

	[Fact]
	public void SmoothRandomChangesSmoothlyWithTime()
	{
		// Time is moved off zero first. The same time must give the same values, a 0.01 s step
		// must change them by under 0.05, and a 30 s step by more than 0.01.
		Engine.Step(1f);
		Vector3 v = SmoothRandom.GetVector3(10);
		float f = SmoothRandom.Get(1000);
		Assert.Equal(v, SmoothRandom.GetVector3(10));
		Assert.Equal(f, SmoothRandom.Get(1000));

		Engine.Step(0.01f);
		Assert.True(Vector3.Distance(v, SmoothRandom.GetVector3(10)) < 0.05f);
		Assert.True(Math.Abs(f - SmoothRandom.Get(1000)) < 0.05f);

		Engine.Step(30f);
		Assert.True(Vector3.Distance(v, SmoothRandom.GetVector3(10)) > 0.01f);
		Assert.True(Math.Abs(f - SmoothRandom.Get(1000)) > 0.01f);
	}

	static int Count(Texture2D texture, Color color)
	{
		int n = 0;
		for (int x = 0; x < texture.width; x++)
			for (int y = 0; y < texture.height; y++)
				if (texture.GetPixel(x, y).Equals(color)) n++;
		return n;
	}

	[Fact]
	public void TextureUtilFillsEntireRectAndCircle()
	{
		Texture2D texture = new Texture2D(8, 6);
		TextureUtil.FillEntire(texture, Color.red);
		Assert.Equal(48, Count(texture, Color.red));
		// A 3×2 rect at (1,1) covers x 1..3 and y 1..2, six pixels, with (3,2) its last corner
		// included.
		TextureUtil.FillRect(texture, 1, 1, 3, 2, Color.blue);
		Assert.Equal(6, Count(texture, Color.blue));
		Assert.Equal(Color.blue, texture.GetPixel(3, 2));
		// 13 integer offsets satisfy dx²+dy² ≤ 4 (rows of 1, 3, 5, 3, 1); at (0,0) only the 6
		// non-negative ones lie inside, so the circle is clipped.
		TextureUtil.FillCircle(texture, 5, 3, 2, Color.green);
		Assert.Equal(13, Count(texture, Color.green));
		TextureUtil.FillCircle(texture, 0, 0, 2, Color.white);
		Assert.Equal(6, Count(texture, Color.white));
	}

	[Fact]
	public void MeshBuilderMakesFourVerticesAndSixIndicesAQuad()
	{
		MeshBuilder builder = new MeshBuilder();
		builder.AddQuad(new Rect(0, 0, 2, 1));
		builder.AddQuad(new Rect(3, 0, 1, 1));
		Mesh mesh = builder.BuildMesh();
		// Each quad adds 4 vertices and 6 indices, with its triangles (0,1,3) and (1,2,3) offset
		// by 4 for each earlier quad.
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(8, mesh.uv.Length);
		Assert.Equal(new[] { 0, 1, 3, 1, 2, 3, 4, 5, 7, 5, 6, 7 }, mesh.triangles);
		Assert.Equal(new Vector3(0, 1, 0), mesh.vertices[0]);
		Assert.Equal(new Vector3(4, 0, 0), mesh.vertices[6]);
		Assert.Equal(new Vector2(1, 0), mesh.uv[6]);
	}

	[Fact]
	public void NumberFormatterFormatsTimesAndPercent()
	{
		Assert.Equal("02:05:37", NumberFormatter.FormatTimeHundreds(125.37f));
		// With the second argument true, the minutes are left out only when zero, as the 65.3 s
		// case shows; false always prints them.
		Assert.Equal("05:3", NumberFormatter.FormatTimeTens(5.3f, true));
		Assert.Equal("00:05:3", NumberFormatter.FormatTimeTens(5.3f, false));
		Assert.Equal("01:05:3", NumberFormatter.FormatTimeTens(65.3f, true));
		Assert.Equal("02:05", NumberFormatter.FormatTime(125));
		Assert.Equal("07", NumberFormatter.AddZero(7));
		Assert.Equal("12", NumberFormatter.AddZero(12));
		// 0.999 gives 99%, so the percent is cut down, not rounded.
		Assert.Equal("99%", NumberFormatter.FormatPercent(0.999));
		Assert.Equal("-", NumberFormatter.FormatTimeHundreds(-1));
		Assert.Equal("-", NumberFormatter.FormatTimeTens(-1, true));
		Assert.Equal("-", NumberFormatter.FormatTime(-1));
	}

	[Fact]
	public void StringUtilsSplitsCamelCase()
	{
		Assert.Equal("HTTP Server Error", StringUtils.SplitCamelCase("HTTPServerError"));
		Assert.Equal("split Camel Case", StringUtils.SplitCamelCase("splitCamelCase"));
	}

	[Fact]
	public void WeightedRandomPicksByRunningTotals()
	{
		List<KeyValuePair<string, float>> weights = new List<KeyValuePair<string, float>>
		{
			new KeyValuePair<string, float>("a", 2), new KeyValuePair<string, float>("b", 3), new KeyValuePair<string, float>("c", 5)
		};
		// Weights 2, 3 and 5 of a total 10 give running totals 0.2, 0.5 and 1.0. Each bound
		// belongs to the entry it ends, so 0.2 gives a and 0.21 gives b; values outside 0..1
		// throw.
		WeightedRandom<string> random = new WeightedRandom<string>(weights);
		Assert.Equal(new[] { "a", "a", "b", "b", "c", "c" },
			new[] { 0f, 0.2f, 0.21f, 0.5f, 0.51f, 1f }.Select(random.GetByValue));
		Assert.Contains(random.GetRandom(), new[] { "a", "b", "c" });
		Assert.Throws<Exception>(() => random.GetByValue(1.1f));
		Assert.Throws<Exception>(() => random.GetByValue(-0.1f));

		random.RemoveEntry("b");
		Assert.Equal(2, random.EntriesCount);
		// weights itself is expected to lose b too. The remaining 2 and 5 give running totals of
		// about 0.29 and 1, so 0.4 falls to c.
		Assert.Equal(2, weights.Count);
		Assert.Equal("c", random.GetByValue(0.4f));

		WeightedRandom<string> fromArray = new WeightedRandom<string>(weights.ToArray());
		fromArray.RemoveEntry("a");
		Assert.Equal(1, fromArray.EntriesCount);
		Assert.Equal("c", fromArray.GetByValue(0f));
	}

	[Fact]
	public void WeightedRandomTakesDoubleWeights()
	{
		WeightedRandom<int> random = new WeightedRandom<int>(new List<KeyValuePair<int, double>>
		{
			new KeyValuePair<int, double>(1, 0.25), new KeyValuePair<int, double>(2, 0.75)
		});
		Assert.Equal(1, random.GetByValue(0.25f));
		Assert.Equal(2, random.GetByValue(0.26f));
	}

	[Fact]
	public void ObjectPoolHandsOutInARing()
	{
		ObjectPool<int> pool = new ObjectPool<int>(new[] { 1, 2, 3 });
		Assert.Equal(new[] { 1, 2, 3, 1, 2 }, new[] { pool.Next(), pool.Next(), pool.Next(), pool.Next(), pool.Next() });
	}
}
