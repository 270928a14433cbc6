// Engine stand-in: prefabs. Resources.Load reads Resources/<path>.json beside the game assembly into a
// template object outside the scene; Object.Instantiate copies a hierarchy with its components, and
// references inside the copy point at the copy, as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();
		static Dictionary<string, Type> types;

		/// <summary>The prefab at src/Resources/path.json, or null when there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			// The type argument is ignored and the cached template GameObject is returned, while
			// Unity's Resources.Load gives null when the asset at the path is not of the requested
			// type.
			if (loaded.TryGetValue(path, out GameObject template)) return template;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file)) return null;
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
			{
				List<(Component, JsonProperty)> fields = new List<(Component, JsonProperty)>();
				template = Scene.Held(() => Build(doc.RootElement, null, fields));
				foreach ((Component c, JsonProperty p) in fields) Set(c, p, template);
			}
			List<GameObject> all = new List<GameObject>();
			Scene.Subtree(template, all);
			foreach (GameObject go in all) Scene.Unregister(go);
			return loaded[path] = template;
		}

		static GameObject Build(JsonElement node, Transform parent, List<(Component, JsonProperty)> fields)
		{
			bool ui = node.TryGetProperty("rect", out JsonElement rect);
			GameObject go = ui ? new GameObject(node.GetProperty("name").GetString(), typeof(RectTransform)) : new GameObject(node.GetProperty("name").GetString());
			if (parent != null) go.transform.SetParent(parent, false);
			if (node.TryGetProperty("tag", out JsonElement tag)) go.tag = tag.GetString();
			if (node.TryGetProperty("layer", out JsonElement layer)) go.layer = layer.GetInt32();
			if (node.TryGetProperty("active", out JsonElement active)) go.SetActive(active.GetBoolean());
			if (ui)
			{
				float[] r = rect.EnumerateArray().Select(e => e.GetSingle()).ToArray();
				((RectTransform)go.transform).anchoredPosition = new Vector2(r[0], r[1]);
				((RectTransform)go.transform).sizeDelta = new Vector2(r[2], r[3]);
			}
			if (node.TryGetProperty("components", out JsonElement comps))
				foreach (JsonProperty c in comps.EnumerateObject())
				{
					Component component = go.AddComponent(TypeNamed(c.Name));
					foreach (JsonProperty f in c.Value.EnumerateObject()) fields.Add((component, f));
				}
			if (node.TryGetProperty("children", out JsonElement children))
				foreach (JsonElement child in children.EnumerateArray()) Build(child, go.transform, fields);
			return go;
		}

		static Type TypeNamed(string name)
		{
			if (types == null)
			{
				types = new Dictionary<string, Type>();
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					foreach (Type t in a.GetTypes())
						if (typeof(Component).IsAssignableFrom(t)) types[t.Name] = t;
			}
			return types[name];
		}

		/// <summary>A path of child indexes from the prefab's root, such as "1/0"; "" is the root.</summary>
		static GameObject At(GameObject root, string path)
		{
			Transform t = root.transform;
			foreach (string i in path.Split('/', StringSplitOptions.RemoveEmptyEntries)) t = t.GetChild(int.Parse(i));
			return t.gameObject;
		}

		static void Set(Component c, JsonProperty p, GameObject root)
		{
			if (c is Button b && p.Name == "onClick")
			{
				JsonElement[] call = p.Value.EnumerateArray().ToArray();
				b.onClick.AddPersistentListener(At(root, call[0].GetString()), call[1].GetString(), call.Length > 2 ? call[2].GetString() : null);
				return;
			}
			FieldInfo f = c.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null) f.SetValue(c, Value(f.FieldType, p.Value, root));
			else
			{
				PropertyInfo prop = c.GetType().GetProperty(p.Name);
				prop.SetValue(c, Value(prop.PropertyType, p.Value, root));
			}
		}

		static object Value(Type type, JsonElement v, GameObject root)
		{
			if (type == typeof(string)) return v.GetString();
			if (type == typeof(bool)) return v.GetBoolean();
			if (type == typeof(int)) return v.GetInt32();
			if (type == typeof(float)) return v.GetSingle();
			if (type.IsEnum) return Enum.Parse(type, v.GetString());
			if (type == typeof(Vector2)) return new Vector2(v[0].GetSingle(), v[1].GetSingle());
			if (type == typeof(Vector3)) return new Vector3(v[0].GetSingle(), v[1].GetSingle(), v[2].GetSingle());
			if (type == typeof(GameObject)) return At(root, v.GetString());
			if (typeof(Component).IsAssignableFrom(type)) return At(root, v.GetString()).GetComponents<Component>().First(type.IsInstanceOfType);
			if (typeof(Object).IsAssignableFrom(type)) { Object o = (Object)Activator.CreateInstance(type); o.name = v.GetString(); return o; }
			if (type.IsArray)
			{
				JsonElement[] items = v.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(type.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++) a.SetValue(Value(type.GetElementType(), items[i], root), i);
				return a;
			}
			throw new NotSupportedException(type.Name);
		}
	}

	internal static class Copier
	{
		/// <summary>A copy of the object's hierarchy; references into the original point at the copy.</summary>
		internal static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Scene.Held(() => Copy(source, null, map));
			foreach (KeyValuePair<Object, Object> pair in map.ToArray())
				if (pair.Key is Component c && !(c is Transform)) Fields(c, (Component)pair.Value, map);
			if (!Scene.loading) Scene.WakeTree(copy);
			return (T)map[original];
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// Every copied object, the root included, keeps its source's name, while Unity adds a
			// "(Clone)" suffix to the name of the copied root.
			GameObject go = source.transform is RectTransform ? new GameObject(source.name, typeof(RectTransform)) : new GameObject(source.name);
			if (parent != null) go.transform.SetParent(parent, false);
			go.tag = source.tag;
			go.layer = source.layer;
			go.SetActive(source.activeSelf);
			Transform t = go.transform, s = source.transform;
			t.localPosition = s.localPosition;
			t.localRotation = s.localRotation;
			t.localScale = s.localScale;
			if (s is RectTransform rs)
			{
				((RectTransform)t).sizeDelta = rs.sizeDelta;
				((RectTransform)t).pivot = rs.pivot;
			}
			map[source] = go;
			map[s] = t;
			foreach (Component c in source.components)
				if (!(c is Transform) && !c.destroyed) map[c] = go.AddComponent(c.GetType());
			foreach (Transform child in s.children) Copy(child.gameObject, t, map);
			return go;
		}

		/// <summary>Copies what Unity would serialize: the engine's own state and the scripts' public and [SerializeField] fields.</summary>
		static void Fields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (t.Assembly == typeof(Object).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField)))
						f.SetValue(to, Map(f.GetValue(from), map));
		}

		static object Map(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
				return b;
			}
			if (value is UnityEvent e)
			{
				UnityEvent c = (UnityEvent)Activator.CreateInstance(e.GetType());
				c.listeners = new List<UnityAction>(e.listeners);
				c.persistent = e.persistent.Select(p => ((GameObject)Map(p.target, map), p.method, p.argument)).ToList();
				return c;
			}
			// Lists and other values that are not Objects, instances of serializable classes
			// included, are assigned as they are, so the copy and the original share them, while
			// Unity's serialization gives the copy its own.
			return value;
		}
	}
}
