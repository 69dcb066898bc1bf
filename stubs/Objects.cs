// Stand-in for the Unity engine's objects: Object, GameObject, components and transforms, with
// Instantiate, Destroy, tags and Find as ../shared/GAME.md describes them. Plain state, no engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public override string ToString() { return name; }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// A destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = Engine.Copy(source);
			return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate(original);
			Transform t = (copy as GameObject ?? (copy as Component).gameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			// Destroying a component here queues its whole GameObject; Unity removes only that
			// component.
			Engine.pendingDestroy.Add(obj as GameObject ?? (obj as Component).gameObject);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.scene.Where(g => !g.destroyed).SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		internal GameObject(string name, bool bare) { this.name = name; }

		public GameObject gameObject { get { return this; } }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			if (c is Transform t) {
				if (transform != null) {
					components.Remove(transform);
				}
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return Engine.Tree(transform).SelectMany(t => t.gameObject.GetComponents<T>()).ToArray(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub; Unity throws for an undefined
			// tag.
			return Engine.scene.FirstOrDefault(g => !g.destroyed && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		// Called on the copy that Instantiate makes; field values are already copied.
		internal virtual void Copied() { }
		internal Component CopyFields() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get { return parentTransform; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		public Quaternion localRotation
		{
			get { return local; }
			set { local = value.Normalized(); }
		}

		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) {
					localPosition = value;
				} else {
					Vector3 s = parentTransform.lossyScale;
					Vector3 p = parentTransform.rotation.Inverse() * (value - parentTransform.position);
					localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
				}
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? local : (parentTransform.rotation * local).Normalized(); }
			set { local = parentTransform == null ? value.Normalized() : (parentTransform.rotation.Inverse() * value.Normalized()).Normalized(); }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		// Keeps the world position, as the engine's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			// Only position and rotation are restored and localScale is kept as it is, so under a
			// scaled parent the world scale changes; Unity's default keeps the world scale as
			// well.
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = p;
			rotation = r;
		}

		/// <summary>
		/// Matches direct children by name only; Unity also accepts a slash-separated path to a
		/// deeper child.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.gameObject.name == childName); }

		public void Rotate(Vector3 eulers) { local = (local * Quaternion.Euler(eulers)).Normalized(); }

		public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }

		internal override void Copied()
		{
			children = new List<Transform>();
			parentTransform = null;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine("[log] " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("[exception] " + exception); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1080 by 1920; Unity reports the real screen size.
		/// </summary>
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public static class Application
	{
		public static int targetFrameRate;
		// The host names the folder.
		public static string persistentDataPath = ".";
	}

	// The host sets the pointer; Mouse X is the pointer's x movement since the last frame.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld;
		static float lastX;
		static float moveX;

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		/// <summary>
		/// Mouse X here is the raw change in pointer x with no sensitivity factor, and any other
		/// axis name gives 0, where Unity throws for an axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName) { return axisName == "Mouse X" ? moveX : 0f; }

		internal static void NextFrame()
		{
			moveX = mousePosition.x - lastX;
			lastX = mousePosition.x;
		}
	}
}
