using System;
using System.Collections.Generic;
using System.Text;
using fenladex.util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : EngineTest
{
	[Fact]
	public void DelayedDestroyRemovesItsObjectOncePastTheDelay()
	{
		// Two frames reach exactly 0.5 s and the object must still exist; removal is expected on
		// the third, at 0.75 s.
		DelayedDestroy script = Place<DelayedDestroy>(d => d.Delay = 0.5f);
		Frames(2);
		Assert.True(script.gameObject != null);
		Frames(1);
		Assert.True(script.gameObject == null);
	}

	[Fact]
	public void DestroyOnStartRemovesItsObjectOnTheFirstFrame()
	{
		DestroyOnStart script = Place<DestroyOnStart>();
		Assert.True(script.gameObject != null);
		Frames(1);
		Assert.True(script.gameObject == null);
	}

	[Fact]
	public void DelayedEnableEnablesItsBehaviourAfterTheDelayAndRemovesItself()
	{
		StopWatch watch = Place<StopWatch>();
		DelayedEnable script = Place<DelayedEnable>(d => { d.DelayedBehaviour = watch; d.Delay = 0.5f; });
		// Here the change is expected on the second frame, at exactly 0.5 s, unlike the removal
		// above.
		Frames(1);
		Assert.False(watch.enabled);
		Frames(1);
		Assert.True(watch.enabled);
		// Only the script is removed: it compares equal to null while its GameObject is still
		// expected to exist.
		Assert.True(script == null);
		Assert.True(script.gameObject != null);
	}

	[Fact]
	public void DisableComponentDestroysItsComponentAfterTheDelay()
	{
		TextMesh text = null;
		DisableComponent script = Place<DisableComponent>(d =>
		{
			text = d.gameObject.AddComponent<TextMesh>();
			d.ComponentToBeDisabled = text;
			d.Delay = 0.5f;
		});
		// Kept at 0.5 s, destroyed at 0.75 s, after which the script is also expected to be
		// disabled.
		Frames(2);
		Assert.True(text != null);
		Frames(1);
		Assert.True(text == null);
		Assert.False(script.enabled);
	}

	[Fact]
	public void DestroyButtonDestroysItsTargetOnAClick()
	{
		GameObject target = new GameObject("Target");
		DestroyButton script = Place<DestroyButton>(d =>
		{
			d.gameObject.AddComponent<Button>();
			d.DestroyTarget = target;
		});
		Frames(1);
		Assert.True(target != null);
		script.GetComponent<Button>().onClick.Invoke();
		Frames(1);
		Assert.True(target == null);
	}

	[Fact]
	public void DisableForPlatformDeactivatesOnItsPlatformOrEveryOther()
	{
		// Android unless the current platform is Android, then iPhone, so other never equals the
		// current platform.
		RuntimePlatform other = Application.platform == RuntimePlatform.Android ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
		DisableForPlatform onThis = Place<DisableForPlatform>(d => d.Platform = Application.platform);
		DisableForPlatform onOther = Place<DisableForPlatform>(d => d.Platform = other);
		// IfNot inverts the match, so the four objects cover every pairing of match and IfNot.
		DisableForPlatform ifNotThis = Place<DisableForPlatform>(d => { d.Platform = Application.platform; d.IfNot = true; });
		DisableForPlatform ifNotOther = Place<DisableForPlatform>(d => { d.Platform = other; d.IfNot = true; });
		Frames(1);
		Assert.False(onThis.gameObject.activeSelf);
		Assert.True(onOther.gameObject.activeSelf);
		Assert.True(ifNotThis.gameObject.activeSelf);
		Assert.False(ifNotOther.gameObject.activeSelf);
	}

	[Fact]
	public void HideCanvasInEditHidesWhileEditingAndShowsWhenPlaying()
	{
		// Edit mode outside play: the effect is expected on activation itself, with no frame run,
		// either hiding the object or, with OnlyMove, moving it to z = 1000.
		Application.isEditor = true;
		Application.isPlaying = false;
		HideCanvasInEdit hidden = Place<HideCanvasInEdit>();
		HideCanvasInEdit moved = Place<HideCanvasInEdit>(h => h.OnlyMove = true);
		Assert.False(hidden.gameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0, 1000), moved.transform.position);

		// After switching to play, toggling enabled is expected to run the script again and put
		// the moved object back at the origin.
		Application.isPlaying = true;
		hidden.gameObject.SetActive(true);
		moved.enabled = false;
		moved.enabled = true;
		Assert.True(hidden.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, moved.transform.position);
	}

	[Fact]
	public void LoadSceneLoadsItsSceneAfterTheDelay()
	{
		GameObject inScene = new GameObject("InScene");
		GameObject kept = new GameObject("Kept");
		UnityEngine.Object.DontDestroyOnLoad(kept);
		LoadScene script = Place<LoadScene>(l => { l.Scene = "Next"; l.LoadDelay = 0.5f; });
		Frames(2);
		Assert.Equal("", SceneManager.GetActiveScene().name);
		Frames(1);
		Assert.Equal("Next", SceneManager.GetActiveScene().name);
		Assert.True(inScene == null && script == null);
		Assert.True(kept != null);
	}

	[Fact]
	public void MainInitPersistsTheFirstWithItsSystemsAndRemovesASecond()
	{
		GameObject systems = new GameObject("MainSystems");
		MainInit first = Place<MainInit>(m => m.MainSystems = systems, "GlobalGameObject");
		Assert.Equal(1, first.transform.childCount);
		Assert.Equal("MainSystems", first.transform.GetChild(0).gameObject.name);

		// The load destroys systems itself while the child under first survives, so that child is
		// a separate copy and not systems reparented.
		SceneManager.LoadScene("Level");
		Assert.True(systems == null);
		Assert.True(first != null && first.transform.GetChild(0).gameObject != null);

		// systems is already destroyed here; the second instance is expected to remove itself,
		// leaving one tagged object.
		MainInit second = Place<MainInit>(m => m.MainSystems = systems, "GlobalGameObject");
		Frames(1);
		Assert.True(second == null);
		Assert.True(first != null);
		Assert.Single(GameObject.FindGameObjectsWithTag("GlobalGameObject"));
	}

	[Fact]
	public void PrefabInstantiatorMakesACentredChildCopy()
	{
		GameObject prefab = new GameObject("Prefab");
		prefab.transform.position = new Vector3(3, 0, 0);
		new GameObject("Inner").transform.SetParent(prefab.transform, false);

		// Prefab and CenterObject are private serialized fields, so they are written by
		// reflection; centred keeps CenterObject at its default.
		PrefabInstantiator centred = Place<PrefabInstantiator>(p => SetField(p, "Prefab", prefab));
		PrefabInstantiator kept = Place<PrefabInstantiator>(p => { SetField(p, "Prefab", prefab); SetField(p, "CenterObject", false); });
		// Set after the copy exists: a centred copy sits at local zero, so its world position
		// follows the parent to (0, 5, 0).
		centred.transform.position = new Vector3(0, 5, 0);

		Transform copy = centred.transform.GetChild(0);
		Assert.NotSame(prefab, copy.gameObject);
		Assert.Equal("Inner", copy.GetChild(0).gameObject.name);
		Assert.Equal(new Vector3(0, 5, 0), copy.position);
		Assert.Equal(new Vector3(3, 0, 0), kept.transform.GetChild(0).localPosition);
	}

	[Fact]
	public void PreloaderInstantiatorKeepsCopiesForOneFrame()
	{
		GameObject a = new GameObject("A") { tag = "Preload" }, b = new GameObject("B") { tag = "Preload" };
		Place<PreloaderInstantiator>(p => p.Prefabs = new List<GameObject> { a, b });
		Frames(1);
		// The two originals plus one copy of each after the first frame; one frame later only the
		// originals remain, in creation order.
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Preload").Length);
		Frames(1);
		Assert.Equal(new[] { a, b }, GameObject.FindGameObjectsWithTag("Preload"));
	}

	[Fact]
	public void ObjectPoolFillsWithDisabledPrefabCopiesUnderAParent()
	{
		GameObject prefab = new GameObject("Bullet");
		Transform parent = new GameObject("Pool").transform;
		ObjectPool<GameObject> pool = new ObjectPool<GameObject>(2);
		// True leaves the copies inactive and false leaves them active; Next hands them out in
		// child order, and a Transform pool given a GameObject prefab is expected to throw.
		pool.FillWithPrefab(prefab, parent, true);
		Assert.Equal(2, parent.childCount);
		Assert.Same(parent.GetChild(0).gameObject, pool.Next());
		Assert.Same(parent.GetChild(1).gameObject, pool.Next());
		Assert.False(parent.GetChild(0).gameObject.activeSelf);

		new ObjectPool<GameObject>(1).FillWithPrefab(prefab, parent, false);
		Assert.True(parent.GetChild(2).gameObject.activeSelf);
		Assert.Throws<Exception>(() => new ObjectPool<Transform>(1).FillWithPrefab(prefab, parent, false));
	}

	[Fact]
	public void StopWatchCountsPausesAndRegistersItself()
	{
		StopWatch watch = Place<StopWatch>();
		Assert.Same(watch, Dependencies.Get<StopWatch>());
		// Two frames of 1.25 s make 2.5 s: TimeSinceStart holds the whole 2 seconds, Millis the
		// remaining 500, and TimeFormatted shows 00:02.
		Frames(2, 1.25f);
		Assert.Equal(2, watch.TimeSinceStart);
		Assert.Equal(500, watch.Millis);
		Assert.Equal("00:02", watch.TimeFormatted);
		watch.Pause();
		// The paused frame adds nothing, so the time stays 2.5; after Resume one default frame
		// adds 0.25.
		Frames(1);
		Assert.Equal(2.5f, watch.TimeSinceStartFloat);
		watch.Resume();
		Frames(1);
		Assert.Equal(2.75f, watch.TimeSinceStartFloat);
		// 125.37 s is 2 minutes, 5 seconds and 37 hundredths; a negative time gives a dash.
		Assert.Equal("02:05:37", StopWatch.FormatTime(125.37f, true));
		Assert.Equal("-", StopWatch.FormatTime(-1));
	}

	[Fact]
	public void TriggerLatchesOnTriggerEnter()
	{
		Trigger trigger = Place<Trigger>(t => t.gameObject.AddComponent<Collider>());
		Collider other = new GameObject("Other").AddComponent<Collider>();
		Frames(1);
		Assert.False(trigger.Triggered);
		trigger.gameObject.SendMessage("OnTriggerEnter", other);
		Assert.True(trigger.Triggered);
	}

	[Fact]
	public void HudFpsWritesTheAverageToATextMesh()
	{
		HUDFPS hud = Place<HUDFPS>(h => h.FPSTextMesh = h.gameObject.AddComponent<TextMesh>());
		// Nothing is written after the first frame; after the second, 2 frames over 0.5 s give
		// 4.0.
		Frames(1);
		Assert.Null(hud.FPSTextMesh.text);
		Frames(1);
		Assert.Equal("4.0", hud.FPSTextMesh.text);
	}

	[Fact]
	public void HudFpsColoursItsGuiTextByRate()
	{
		HUDFPS hud = Place<HUDFPS>(h => h.GuiTextfield = h.gameObject.AddComponent<GUIText>());
		// Each batch spans 0.5 s: 2 frames give 4 per second (red), 8 frames of 1/16 s give 16
		// (yellow), and 32 frames of 1/64 s give 64 (green).
		Frames(2);
		Assert.Equal(Color.red, hud.GuiTextfield.material.color);
		Frames(8, 1 / 16f);
		Assert.Equal("16.0", hud.GuiTextfield.text);
		Assert.Equal(Color.yellow, hud.GuiTextfield.material.color);
		Frames(32, 1 / 64f);
		Assert.Equal(Color.green, hud.GuiTextfield.material.color);
	}

	[Fact]
	public void HudFpsDisablesItselfWithNoText()
	{
		HUDFPS hud = Place<HUDFPS>();
		Frames(1);
		Assert.False(hud.enabled);
	}

	[Fact]
	public void SetRenderQueueAddsOrderAndOrderAdd()
	{
		SetRenderQueue script = Place<SetRenderQueue>(s =>
		{
			s.gameObject.AddComponent<MeshRenderer>();
			s.Order = SetRenderQueue.RenderQueue.Foreground;
			s.OrderAdd = 5;
		});
		Frames(1);
		Assert.Equal(4005, script.GetComponent<MeshRenderer>().material.renderQueue);
	}

	[Fact]
	public void RemoteLoggingPostsUpToItsLimit()
	{
		RemoteLogging logging = Place<RemoteLogging>(r => r.maxNumOfLogs = 2);
		Frames(1);
		WWW www = logging.LogRemotely("boom");
		Assert.StartsWith("http://logging.example/http/log.php?", www.url);
		// The body is read back as UTF-16, with one key=value line per field, each ended by a
		// newline.
		Assert.Equal("deviceModel=" + SystemInfo.deviceModel + "\ngraphicsMemorySize=0\nmessage=boom\n",
			Encoding.Unicode.GetString(www.postData));
		Assert.NotNull(logging.LogRemotely("again"));
		// With maxNumOfLogs at 2, the third call is expected to post nothing and return null.
		Assert.Null(logging.LogRemotely("too many"));
	}
}
