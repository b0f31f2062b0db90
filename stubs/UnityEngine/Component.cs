// Stand-in for the Unity engine: Component, Behaviour and MonoBehaviour, with messages and coroutines.
using System;
using System.Collections;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform { get { return gameObject.transform; } }

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponentInChildren(Type type)
		{
			return gameObject.GetComponentInChildren(type);
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return (T)gameObject.GetComponentInChildren(typeof(T));
		}

		public void SendMessage(string methodName, object value)
		{
			Engine.Send(gameObject, methodName, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int lastFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
