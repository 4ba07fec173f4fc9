/*
 * Tests the scripts that place, turn and outline objects in space. Make builds a bare transform,
 * parenting it before setting the position, so the given position is in world space even under a
 * rotated parent. Place adds the script under test, and after a frame the tests compare world
 * positions, forward vectors and the Debug lines drawn during that frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using fenladex.math;
using fenladex.util;
using UnityEngine;
using Xunit;

public class SpatialTests : EngineTest
{
	static readonly Vector3 Up = new Vector3(0, 1, 0), Forward = new Vector3(0, 0, 1);

	static Transform Make(string name, Vector3 position, Transform parent = null)
	{
		Transform t = new GameObject(name).transform;
		t.SetParent(parent, false);
		t.position = position;
		return t;
	}

	[Fact]
	public void FollowerCopiesPositionWithOffsetAndWorldOrLocalRotation()
	{
		Transform parent = Make("Parent", Vector3.zero);
		parent.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		Transform target = Make("Target", new Vector3(1, 2, 3), parent);
		// The parent's 90° turn about Y and the target's 30° local turn add up to a 120° world
		// rotation, while the target's world position stays (1,2,3) as Make set it.
		target.localRotation = Quaternion.Euler(new Vector3(0, 30, 0));
		Follower world = Place<Follower>(f =>
		{
			f.target = target;
			f.followPosition = f.followRotation = true;
			f.positionOffset = new Vector3(0, 1, 0);
		});
		// local follows only the local rotation and, with followPosition unset, stays at the
		// origin.
		Follower local = Place<Follower>(f => { f.target = target; f.followRotation = f.localRotation = true; });
		Frames(1);
		Assert.Equal(new Vector3(1, 3, 3), world.transform.position);
		Assert.Equal(new Vector3(0, 120, 0), world.transform.rotation.eulerAngles);
		Assert.Equal(new Vector3(0, 30, 0), local.transform.rotation.eulerAngles);
		Assert.Equal(Vector3.zero, local.transform.position);
	}

	[Fact]
	public void PositionFollowerCopiesThePosition()
	{
		Transform target = Make("Target", new Vector3(4, 5, 6));
		PositionFollower follower = Place<PositionFollower>(f => f.target = target);
		Frames(1);
		Assert.Equal(new Vector3(4, 5, 6), follower.transform.position);
	}

	[Fact]
	public void RotationFollowerAimsAtItsFollowerWithItsForwardAsUp()
	{
		Transform aim = Make("Aim", new Vector3(5, 0, 0));
		// −90° about X turns the aim's forward (0,0,1) into (0,1,0), which becomes the follower's
		// up while it faces (5,0,0).
		aim.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
		RotationFollower follower = Place<RotationFollower>(f => f.Follower = aim);
		Frames(1);
		Assert.Equal(new Vector3(1, 0, 0), follower.transform.forward);
		Assert.Equal(Up, follower.transform.rotation * Up);
	}

	[Fact]
	public void SimpleFollowerEasesJumpsAndTurns()
	{
		Transform target = Make("Target", new Vector3(10, 0, 0));
		SimpleFollower follower = Place<SimpleFollower>(f => { f.target = target; f.rotationSpeed = 4; });
		Frames(1);
		// Each frame closes a quarter of the remaining gap: 10 × 0.25 = 2.5, then 2.5 + 7.5 × 0.25
		// = 4.375.
		Assert.Equal(new Vector3(2.5f, 0, 0), follower.transform.position);
		Frames(1);
		Assert.Equal(new Vector3(4.375f, 0, 0), follower.transform.position);

		follower.rotate((float)Math.PI / 2);
		// A far jump is expected to snap the position rather than ease it, and the quarter turn
		// asked for by rotate shows as 90° about Y.
		target.position = new Vector3(200, 0, 0);
		Frames(1);
		Assert.Equal(new Vector3(200, 0, 0), follower.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), follower.transform.rotation.eulerAngles);

		follower.FollowRotation = false;
		follower.rotate((float)Math.PI / 2);
		Frames(1);
		Assert.Equal(new Vector3(0, 90, 0), follower.transform.rotation.eulerAngles);
	}

	[Fact]
	public void LookAtFacesItsTargetTheMainCameraOrAway()
	{
		Transform target = Make("Target", new Vector3(0, 0, 5));
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(3, 0, 0);
		// From the origin the target lies straight ahead on z, Reverse faces away from it, and the
		// camera at (3,0,0) gives forward (1,0,0).
		LookAt toTarget = Place<LookAt>(l => l.Target = target);
		LookAt reversed = Place<LookAt>(l => { l.Target = target; l.Reverse = true; });
		LookAt toCamera = Place<LookAt>(l => l.UserMainCamera = true);
		Frames(1);
		Assert.Equal(Forward, toTarget.transform.forward);
		Assert.Equal(-Forward, reversed.transform.forward);
		Assert.Equal(new Vector3(1, 0, 0), toCamera.transform.forward);
	}

	[Fact]
	public void LookAndUpFacesWithItsUpTowardUpAndDrawsBoth()
	{
		Transform look = Make("Look", new Vector3(0, 0, 5)), up = Make("Up", new Vector3(1, 0, 0));
		LookAndUp script = Place<LookAndUp>(l => { l.LookAt = look; l.Up = up; });
		Frames(1);
		Assert.Equal(Forward, script.transform.forward);
		Assert.Equal(new Vector3(1, 0, 0), script.transform.rotation * Up);
		Assert.Equal(new[] { look.position, up.position }, Debug.Lines.Select(l => l.end));
		Assert.Equal(new[] { Color.yellow, Color.green }, Debug.Lines.Select(l => l.color));
	}

	[Fact]
	public void HierarchyVisualizerDrawsALineToEachChildShiftingColourByDepth()
	{
		HierarchyVisualizer root = Place<HierarchyVisualizer>();
		Transform a = Make("A", new Vector3(1, 0, 0), root.transform);
		Make("B", new Vector3(1, 1, 0), a);
		Make("C", new Vector3(0, 0, 1), root.transform);
		Frames(1);
		// Lines run from each transform to its children, depth first: root to A, A to B, then root
		// to C. The colour is blue one level down and a tenth toward red at the next level.
		Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0, 0, 1) }, Debug.Lines.Select(l => l.end));
		Assert.Equal(new Vector3(1, 0, 0), Debug.Lines[1].start);
		Assert.Equal(new[] { Color.blue, Color.Lerp(Color.blue, Color.red, 0.1f), Color.blue }, Debug.Lines.Select(l => l.color));

		// With drawing off, the next frame is expected to leave Debug.Lines empty, so it holds
		// only the current frame's lines.
		root.EnableDrawing = false;
		Frames(1);
		Assert.Empty(Debug.Lines);
	}

	[Fact]
	public void VolumeOutlinesItsBoxAndContainsPointsStrictlyInside()
	{
		Volume volume = Place<Volume>();
		volume.transform.position = new Vector3(1, 1, 1);
		// The box reaches one scale unit either side of the position: (1,1,1) ∓ (1,2,1) gives min
		// (0,-1,0) and max (2,3,2); Contains excludes the faces.
		volume.transform.localScale = new Vector3(1, 2, 1);
		Frames(1);
		// start + end identifies each edge, so 12 distinct sums mean 12 distinct edges, and each
		// edge changes exactly one coordinate.
		Assert.Equal(12, Debug.Lines.Select(l => l.start + l.end).Distinct().Count());
		Assert.All(Debug.Lines, l => Assert.Equal(1, new[] { l.end.x - l.start.x, l.end.y - l.start.y, l.end.z - l.start.z }.Count(d => d != 0)));
		Assert.Equal(new Vector3(0, -1, 0), volume.Min);
		Assert.Equal(new Vector3(2, 3, 2), volume.Max);
		Assert.True(volume.Contains(new Vector3(1.5f, 2.5f, 0.5f)));
		Assert.False(volume.Contains(new Vector3(2, 1, 1)));
		Assert.False(volume.Contains(new Vector3(1, 3.5f, 1)));
		for (int i = 0; i < 20; i++)
		{
			Vector3 p = volume.RandomPointInVolume();
			Assert.InRange(p.x, 0, 2);
			Assert.InRange(p.y, -1, 3);
			Assert.InRange(p.z, 0, 2);
		}
	}

	static Area Square(string tag = "Untagged")
	{
		// A square of 2-unit sides in the XZ plane.
		Area area = Place<Area>(null, tag);
		foreach (Vector3 corner in new[] { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 0, 2), new Vector3(0, 0, 2) })
			Make("Corner", corner, area.transform);
		return area;
	}

	[Fact]
	public void AreaMakesAPolygonOfItsChildren()
	{
		Area area = Square("Zone");
		Frames(2);
		Assert.False(area.transform.GetChild(0).gameObject.activeSelf);
		// Verts takes x and z of each corner, giving a 2×2 square with 4 sides of length 2, 8 in
		// all.
		Assert.Equal(new[] { new Vector2(0, 0), new Vector2(2, 0), new Vector2(2, 2), new Vector2(0, 2) }, area.Verts);
		Assert.Equal(new Rect(0, 0, 2, 2), area.GetBounds());
		Assert.Equal(4, Debug.Lines.Count);
		Assert.True(area.IsPointInArea(new Vector2(1, 1)));
		Assert.False(area.IsPointInArea(new Vector2(3, 1)));
		Assert.False(area.IsPointInArea(new Vector2(1, -0.5f)));
		Assert.Equal(8f, area.GetBorderLength3D());
		// Walking 3 along the border goes 2 along (0,0)→(2,0), then 1 up the next side to (2,0,1);
		// 9 is past the 8-unit border and gives zero.
		Assert.Equal(new Vector3(2, 0, 1), area.GetBorderPos3D(3));
		Assert.Equal(Vector3.zero, area.GetBorderPos3D(9));
		// Side i runs from vertex i to i+1, so x = 2 is side 1 and x = 0 is side 3; a segment
		// wholly inside gives -1.
		Assert.Equal(1, area.LineVsBorder(new Vector2(1, 1), new Vector2(3, 1)));
		Assert.Equal(3, area.LineVsBorder(new Vector2(-1, 1), new Vector2(1, 1)));
		Assert.Equal(-1, area.LineVsBorder(new Vector2(0.5f, 0.5f), new Vector2(1.5f, 1.5f)));
		Assert.Equal(new List<Area> { area }, Area.GetAreas("Zone"));
		Assert.Empty(Area.GetAreas("None"));
	}

	[Fact]
	public void AreaKeepsItsChildrenShownWhileEditing()
	{
		// In edit mode outside play the corner markers stay shown, yet Verts is still built from
		// them.
		Application.isEditor = true;
		Application.isPlaying = false;
		Area area = Square();
		Frames(1);
		Assert.True(area.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(4, area.Verts.Count);
	}

	[Fact]
	public void SimpleAnchorSnapsToTheViewAtItsDepth()
	{
		GameObject camera = new GameObject("Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		// Half the view height at distance 10 with a 30° half-angle, and half the width at a 16:9
		// aspect.
		float halfHeight = (float)Math.Tan(Math.PI / 6) * 10, halfWidth = halfHeight * 16 / 9;
		SimpleAnchor minMax = Place<SimpleAnchor>(a =>
		{
			a.Vertical = SimpleAnchor.Align.Max;
			a.Offset = new Vector3(1, 0, 0);
		});
		SimpleAnchor center = Place<SimpleAnchor>(a =>
		{
			a.transform.position = new Vector3(4, 4, 2);
			a.Horizontal = a.Vertical = SimpleAnchor.Align.Center;
			a.Offset = new Vector3(0, 0, 2);
			a.UpdateEachFrame = true;
		});
		SimpleAnchor maxMin = Place<SimpleAnchor>(a => a.Horizontal = SimpleAnchor.Align.Max);
		Frames(1);
		// minMax sits at the top and at the left edge plus the offset's 1; maxMin sits at the
		// right and bottom.
		Assert.Equal(new Vector3(1 - halfWidth, halfHeight, 0), minMax.transform.position);
		Assert.Equal(new Vector3(0, 0, 2), center.transform.position);
		Assert.Equal(new Vector3(halfWidth, -halfHeight, 0), maxMin.transform.position);

		camera.transform.position = new Vector3(1, 1, -10);
		Frames(2);
		// Without UpdateEachFrame the anchor is expected to place itself once and disable, so only
		// center follows the camera's move to (1,1).
		Assert.False(maxMin.enabled);
		Assert.Equal(new Vector3(halfWidth, -halfHeight, 0), maxMin.transform.position);
		Assert.Equal(new Vector3(1, 1, 2), center.transform.position);
	}
}
