// Stand-in for the Unity engine's objects and components: not the engine. Only the members that
// src/ and the host call, written from those callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class Object {
	/// <summary>Copies the original's GameObject, its components and children into the scene, and
	/// returns the copy of what it was given.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
		GameObject source = original as GameObject ?? ((Component)original).gameObject;
		GameObject copy = source.Copy();
		copy.transform.rotation = rotation;
		copy.transform.position = position;
		return original is GameObject ? copy : copy.components[source.components.IndexOf((Component)original)];
	}

	/// <summary>Removes a GameObject and its children at the end of the frame.</summary>
	public static void Destroy(Object obj){
		if (obj is GameObject gameObject)
			Engine.destroyed.Add(gameObject);
	}
}

public class GameObject : Object {
	public string name;
	public string tag = "Untagged";
	internal readonly List<Component> components = new List<Component>();

	public GameObject(string name){
		this.name = name;
		AddComponent<Transform>();
		Engine.objects.Add(this);
	}

	public Transform transform => (Transform)components[0];
	public Rigidbody rigidbody => GetComponent<Rigidbody>();

	public T AddComponent<T>() where T : Component, new(){
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

	public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

	internal GameObject Copy(){
		GameObject copy = new GameObject(name) { tag = tag };
		copy.transform.position = transform.position;
		foreach (Component component in components.Skip(1)){
			Component clone = component.Clone();
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		foreach (Transform child in transform.children)
			child.gameObject.Copy().transform.parent = copy.transform;
		return copy;
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;

	/// <summary>Calls the named method on the scripts of this object.</summary>
	public void SendMessage(string methodName) => Engine.Message(gameObject, methodName);

	internal Component Clone() => (Component)MemberwiseClone();
}

public class MonoBehaviour : Component {
	internal bool started;

	public Coroutine StartCoroutine(IEnumerator routine) => Engine.Begin(this, routine);
}

public class Transform : Component {
	Vector3 place;
	Transform above;
	internal readonly List<Transform> children = new List<Transform>();
	public Quaternion rotation = Quaternion.identity;

	/// <summary>Children move with it.</summary>
	public Vector3 position {
		get => place;
		set {
			Vector3 moved = value - place;
			place = value;
			foreach (Transform child in children)
				child.position += moved;
		}
	}

	public Transform parent {
		get => above;
		set {
			above?.children.Remove(this);
			above = value;
			above?.children.Add(this);
		}
	}

	/// <summary>Moves along the object's own rotated axes, or along the world's.</summary>
	public void Translate(Vector3 translation, Space relativeTo = Space.Self) => position += relativeTo == Space.World ? translation : rotation * translation;

	public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
}

public class Rigidbody : Component {
	public Vector3 velocity;
}

/// <summary>A sphere: the engine's physics stands in as "when two colliders start to overlap,
/// OnTriggerEnter is called on the scripts of each".</summary>
public class Collider : Component {
	public float radius = 0.5f;
}

public class Camera : Component {
	public float orthographicSize = 5;

	public static Camera main => Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

	/// <summary>For an orthographic camera: z is the camera's z plus the given z.</summary>
	public Vector3 ScreenToWorldPoint(Vector3 position){
		Vector3 at = transform.position;
		return new Vector3(at.x + (position.x / Screen.width * 2 - 1) * orthographicSize * Screen.width / Screen.height,
			at.y + (position.y / Screen.height * 2 - 1) * orthographicSize, at.z + position.z);
	}
}

/// <summary>Art: empty.</summary>
public class GUISkin : Object {
}

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds(float seconds){ this.seconds = seconds; }
}

public class Coroutine {
	internal readonly MonoBehaviour owner;
	readonly IEnumerator routine;
	Coroutine inner;
	float until;
	int stepped = -1;
	bool done;

	internal Coroutine(MonoBehaviour owner, IEnumerator routine){ this.owner = owner; this.routine = routine; }

	/// <summary>Runs to the next yield once a frame, unless it waits for game time or for an inner
	/// coroutine to end.</summary>
	internal void Step(){
		if (stepped == Engine.frame || inner is { done: false } || Time.time + Time.deltaTime / 2 < until)
			return;
		stepped = Engine.frame;
		if (!routine.MoveNext()){
			done = true;
			Engine.coroutines.Remove(this);
			return;
		}
		inner = routine.Current as Coroutine;
		if (routine.Current is WaitForSeconds wait)
			until = Time.time + wait.seconds;
	}
}
