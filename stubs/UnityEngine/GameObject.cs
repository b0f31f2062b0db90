// Stand-in for the Unity engine: GameObject, a named, tagged holder of components in the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		Transform ownTransform;

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = (Transform)AddComponent(typeof(Transform));
			Engine.all.Add(this);
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		internal bool inScene
		{
			get { return !destroyed && !transform.root.gameObject.prefab; }
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			Component c = GetComponent(type);
			if (c)
				return c;
			foreach (Transform child in transform.children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c)
					return c;
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.name == name)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that no object carries, or that is not defined at all, gives null here; Unity
		/// throws for a tag not defined in its tag manager.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in Engine.SceneObjects())
				if (go.tag == tag)
					return go;
			return null;
		}
	}
}
