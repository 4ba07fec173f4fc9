// Stand-in of the Unity engine: the frame loop, clock, application and scenes, for the scripts in
// src/. Engine is the host's part, which a test or the example plays.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static int frame;

		class Coroutine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int frame;
			public float resumeAt;
		}

		/// <summary>Runs one frame: Start, Update, coroutines, LateUpdate, then the frame's destroys.</summary>
		public static void Step(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Debug.lines.Clear();
			foreach (MonoBehaviour b in Running())
			{
				if (b.started) continue;
				b.started = true;
				Advance(new Coroutine { owner = b, routine = b.Call("Start", null) as IEnumerator, frame = frame });
			}
			foreach (MonoBehaviour b in Running()) b.Call("Update", null);
			foreach (Coroutine c in coroutines.ToArray())
			{
				coroutines.Remove(c);
				if (!c.owner.gameObject.activeInHierarchy || c.owner.destroyed) continue;
				if (c.frame < frame && Time.time >= c.resumeAt) Advance(c);
				else coroutines.Add(c);
			}
			foreach (MonoBehaviour b in Running()) b.Call("LateUpdate", null);
			foreach (Object o in pendingDestroy.ToArray()) Remove(o);
			pendingDestroy.Clear();
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken && b.enabled && !b.destroyed && go.activeInHierarchy) list.Add(b);
				}
			}
			return list;
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.</summary>
		static void Advance(Coroutine c)
		{
			if (c.routine == null || !c.routine.MoveNext()) return;
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.frame = frame;
			c.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
			coroutines.Add(c);
		}

		internal static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is Component)
			{
				((Component)o).gameObject.components.Remove((Component)o);
				return;
			}
			GameObject go = (GameObject)o;
			objects.Remove(go);
			go.transform.SetParent(null, false);
			foreach (Component c in go.components) c.destroyed = true;
			while (go.transform.childCount > 0) Remove(go.transform.GetChild(0).gameObject);
		}

		/// <summary>Empties the scene and sets the clock and the application back to their start.</summary>
		public static void Reset()
		{
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			Debug.lines.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.isEditor = false;
			Application.isPlaying = true;
			SceneManagement.SceneManager.active = "";
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		public static RuntimePlatform platform
		{
			get
			{
				return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
					: OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
			}
		}

		/// <summary>Set by the host; a player by default.</summary>
		public static bool isEditor = false;
		public static bool isPlaying = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string active = "";

		/// <summary>Destroys every object not kept by DontDestroyOnLoad; the scenes' contents are not written.</summary>
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in Engine.objects.ToArray())
			{
				if (!go.destroyed && go.transform.parent == null && !go.keptOnLoad) Engine.Remove(go);
			}
			active = sceneName;
		}

		public static Scene GetActiveScene() { return new Scene { name = active }; }
	}
}
