// Engine stand-in: Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform). Destroyed objects compare equal to null, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and transforms with Unity's null semantics: a destroyed object equals
	/// null and converts to false, each object keeps its components in its own list, and transforms
	/// build world position, rotation and scale through their parent chain.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Done at the end of the frame.</summary>
		public static void Destroy(Object obj) { Scene.QueueDestroy(obj); }

		public static T Instantiate<T>(T original) where T : Object { return Copier.Instantiate(original); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Scene.Objects())
				if (go.activeInHierarchy)
				{
					T c = go.GetComponent<T>();
					if (c != null) return c;
				}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		/// <summary>With RectTransform among the types the object gets a RectTransform, as UI objects do.</summary>
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = Array.IndexOf(types, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Scene.Register(this);
			foreach (Type t in types)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (value == active) return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy) Scene.ActivationChanged(this, !was);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (!c.destroyed && c is T t) return t;
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			return components.FindAll(c => !c.destroyed && c is T).ConvertAll(c => (T)(object)c).ToArray();
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Scene.Added(c);
			return c;
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Scene.Call(c, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined in the project gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Scene.Objects())
				if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		/// <summary>OnEnable and OnDisable run at once, as in Unity.</summary>
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled) return;
				isEnabled = value;
				if (Scene.IsAwake(this) && gameObject.activeInHierarchy) Scene.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour { }

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; } = Vector3.zero;
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform is null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform is null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			bool was = gameObject.activeInHierarchy;
			Vector3 p = position;
			Quaternion r = rotation;
			if (!(parentTransform is null)) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (!(newParent is null)) newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
			if (was != gameObject.activeInHierarchy) Scene.ActivationChanged(gameObject, !was);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		/// <summary>A child by name, or a path of names such as "a/b".</summary>
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t is null) return null;
			}
			return t;
		}

		public void SetAsLastSibling()
		{
			// A root object is left where it is here; Unity moves a root to the end of the scene's
			// root order.
			if (parentTransform is null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Add(this);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
		}

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
	}

	/// <summary>The transform of UI objects: anchoredPosition is the local x and y.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
