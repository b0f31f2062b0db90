// Stand-in for the Unity engine: Object, the base of everything in a scene; Instantiate clones a whole hierarchy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aliveA = a;
			bool aliveB = b;
			if (!aliveA || !aliveB)
				return aliveA == aliveB;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add(obj);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.SceneObjects())
				foreach (Component c in go.components)
					if (type.IsInstanceOfType(c))
						return c;
			return null;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> pairs = new List<Component>();
			GameObject clone = CloneTree(root, null, map, pairs);
			clone.name = root.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component c in pairs)
				CopyFields(c, (Component)map[c], map);
			return map[original];
		}

		static GameObject CloneTree(GameObject go, Transform parent, Dictionary<Object, Object> map, List<Component> pairs)
		{
			GameObject clone = new GameObject(go.name);
			clone.tag = go.tag;
			map[go] = clone;
			map[go.transform] = clone.transform;
			clone.transform.SetParentLocal(parent, go.transform.localPosition, go.transform.localRotation, go.transform.localScale);
			foreach (Component c in go.components)
			{
				if (c is Transform)
					continue;
				Component copy = clone.AddComponent(c.GetType());
				map[c] = copy;
				pairs.Add(c);
			}
			foreach (Transform child in go.transform.children.ToArray())
				CloneTree(child.gameObject, clone.transform, map, pairs);
			return clone;
		}

		/// <summary>
		/// Copies only public instance fields, skips readonly and UnityScript Array fields, and
		/// gives each clone its own Material copy; Unity also copies private serialized fields and
		/// keeps references to outside materials shared.
		/// </summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (f.IsInitOnly || f.FieldType == typeof(UnityScript.Lang.Array))
					continue;
				f.SetValue(to, Remap(f.GetValue(from), map));
			}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null) && map.ContainsKey(o))
				return map[o];
			Material m = value as Material;
			if (!ReferenceEquals(m, null))
				return m.Copy();
			System.Array a = value as System.Array;
			if (a != null)
			{
				System.Array copy = (System.Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}
	}
}
