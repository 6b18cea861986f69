// Stand-in for the Unity engine's frame loop and its static services: not the engine. The engine
// runs the scripts' frames; here the host in example/ (and the tests) registers the scenes and
// resources, feeds input and calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine;

public static class Engine {
	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly HashSet<GameObject> destroyed = new HashSet<GameObject>();
	internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	internal static string pendingLevel;
	public static int frame;

	/// <summary>The scene's objects, in the order they were made.</summary>
	public static IEnumerable<GameObject> Objects => objects;

	public static void AddScene(string name, Action build) => builders[name] = build;

	/// <summary>Keeps an object and its children out of the scene: not updated, not found by tag,
	/// not removed by a level load.</summary>
	public static GameObject Prefab(GameObject gameObject){
		Remove(gameObject);
		return gameObject;
	}

	/// <summary>Removes every scene object and lets the scene's builder fill the scene.</summary>
	public static void Load(string name){
		objects.Clear();
		destroyed.Clear();
		coroutines.Clear();
		touching.Clear();
		pendingLevel = null;
		Application.loadedLevelName = name;
		builders[name]();
	}

	/// <summary>One frame: Start, Update, coroutines, trigger overlaps, OnGUI, then the destroys and a
	/// pending level load; then Time moves on.</summary>
	public static void Frame(){
		List<GameObject> present = objects.ToList();
		List<MonoBehaviour> scripts = present.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		foreach (MonoBehaviour script in scripts.Where(s => !s.started)){
			script.started = true;
			if (Call(script, "Start") is IEnumerator routine)
				script.StartCoroutine(routine);
		}
		foreach (MonoBehaviour script in scripts)
			Call(script, "Update");
		foreach (Coroutine coroutine in coroutines.ToList())
			coroutine.Step();
		Touch(present.SelectMany(o => o.components).OfType<Collider>().ToList());
		GUI.drawn.Clear();
		foreach (MonoBehaviour script in scripts)
			Call(script, "OnGUI");
		foreach (GameObject gameObject in destroyed)
			Remove(gameObject);
		destroyed.Clear();
		if (pendingLevel != null)
			Load(pendingLevel);
		Input.keys.Clear();
		Input.axes.Clear();
		GUI.pressed = null;
		frame++;
	}

	static void Touch(List<Collider> colliders){
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		for (int i = 0; i < colliders.Count; i++){
			for (int j = i + 1; j < colliders.Count; j++){
				Collider a = colliders[i], b = colliders[j];
				Vector3 apart = a.transform.position - b.transform.position;
				float reach = a.radius + b.radius;
				if (apart.x * apart.x + apart.y * apart.y + apart.z * apart.z >= reach * reach)
					continue;
				now.Add((a, b));
				if (touching.Contains((a, b)) || destroyed.Contains(a.gameObject) || destroyed.Contains(b.gameObject))
					continue;
				Message(a.gameObject, "OnTriggerEnter", b);
				Message(b.gameObject, "OnTriggerEnter", a);
			}
		}
		touching = now;
	}

	static void Remove(GameObject gameObject){
		objects.Remove(gameObject);
		coroutines.RemoveAll(c => c.owner.gameObject == gameObject);
		foreach (Transform child in gameObject.transform.children)
			Remove(child.gameObject);
	}

	internal static Coroutine Begin(MonoBehaviour owner, IEnumerator routine){
		Coroutine coroutine = new Coroutine(owner, routine);
		coroutines.Add(coroutine);
		coroutine.Step();
		return coroutine;
	}

	/// <summary>Calls the named method on each script of the object that declares it.</summary>
	internal static void Message(GameObject gameObject, string method, params object[] args){
		foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>().ToList())
			Call(script, method, args);
	}

	static object Call(MonoBehaviour script, string method, params object[] args){
		MethodInfo found = script.GetType().GetMethod(method);
		try {
			return found?.Invoke(script, found.GetParameters().Length == 0 ? null : args);
		} catch (TargetInvocationException e){
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}
}

public static class Screen {
	public static int width = 1024;
	public static int height = 768;
}

public static class Time {
	public static float deltaTime = 0.02f;
	public static float time => Engine.frame * deltaTime;
}

/// <summary>What the host sets for the next frame: a key is down only in the frame it is pressed.</summary>
public static class Input {
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	public static Vector3 mousePosition;

	public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

	public static void Press(KeyCode key) => keys.Add(key);
	public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}

public static class Random {
	static System.Random generator = new System.Random(0);

	public static void InitState(int seed) => generator = new System.Random(seed);

	/// <summary>Max included.</summary>
	public static float Range(float min, float max) => min + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (max - min);

	/// <summary>Max excluded.</summary>
	public static int Range(int min, int max) => generator.Next(min, max);

	public static float RandomRange(float min, float max) => Range(min, max);
}

public static class Resources {
	static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

	public static Object Load(string path, Type systemTypeInstance) => assets.TryGetValue(path, out GameObject asset) ? asset.GetComponent(systemTypeInstance) : null;

	public static void Add(string path, GameObject asset) => assets[path] = Engine.Prefab(asset);
}

public static class Application {
	public static string loadedLevelName { get; internal set; }

	/// <summary>Takes effect at the end of the frame.</summary>
	public static void LoadLevel(string name) => Engine.pendingLevel = name;
}

public static class GUI {
	public static GUISkin skin;
	internal static string pressed;
	/// <summary>The texts drawn in the last frame.</summary>
	public static readonly List<string> drawn = new List<string>();

	public static void Label(Rect position, string text) => drawn.Add(text);

	/// <summary>True in the frame when the host presses the button with this text.</summary>
	public static bool Button(Rect position, string text){
		drawn.Add(text);
		return text == pressed;
	}

	public static void Press(string text) => pressed = text;
}
