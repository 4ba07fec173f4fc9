using System;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine's scene and clock are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene at time zero.</summary>
public abstract class EngineTest
{
	protected EngineTest()
	{
		Engine.Reset();
	}

	/// <summary>Builds an object the way scene loading does: fields set before Awake.</summary>
	protected static T Place<T>(Action<T> setFields = null, string tag = "Untagged") where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.tag = tag;
		go.SetActive(false);
		T script = go.AddComponent<T>();
		if (setFields != null) setFields(script);
		go.SetActive(true);
		return script;
	}

	/// <summary>Sets a serialized private field, as the inspector does.</summary>
	protected static void SetField(object target, string name, object value)
	{
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	protected static void Frames(int count, float deltaTime = 0.25f)
	{
		for (int i = 0; i < count; i++) Engine.Step(deltaTime);
	}
}
