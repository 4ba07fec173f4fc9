using System;
using UnityEngine;

// Plays the host's part: builds a small scene of components from src/, runs frames on the Unity
// stand-in and prints what they do.
public static class Program
{
	public static void Main()
	{
		GameObject target = new GameObject("Target");

		GameObject scene = new GameObject("Scene");
		scene.SetActive(false);
		scene.AddComponent<StopWatch>();
		TextMesh fpsText = scene.AddComponent<TextMesh>();
		scene.AddComponent<HUDFPS>().FPSTextMesh = fpsText;
		Follower follower = scene.AddComponent<Follower>();
		follower.target = target.transform;
		follower.followPosition = true;
		follower.positionOffset = new Vector3(0, 1, 0);
		scene.SetActive(true);

		GameObject shortLived = new GameObject("ShortLived");
		shortLived.AddComponent<DelayedDestroy>().Delay = 0.5f;

		StopWatch watch = Dependencies.Get<StopWatch>();
		for (int frame = 1; frame <= 8; frame++)
		{
			target.transform.position = new Vector3(frame, 0, 0);
			Engine.Step(0.1f);
			Console.WriteLine("frame {0}: stopwatch {1}.{2:000}s, fps {3}, follower at {4}, ShortLived {5}",
				frame, watch.TimeSinceStart, watch.Millis, fpsText.text ?? "-", follower.transform.position,
				shortLived == null ? "destroyed" : "alive");
		}
	}
}
