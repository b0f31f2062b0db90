// Stand-in for the Unity engine: physics bodies, colliders, sound, animation, renderers, cameras and
// the other plain components; nothing is drawn or heard, they hold the values that the game sets and reads.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool freezeRotation;

		/// <summary>
		/// Velocity changes at once by force times 0.02 with no mass term, as if mass were 1; Unity
		/// applies the force in the next physics step and divides it by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.fixedDeltaTime;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		public void AddRelativeForce(Vector3 force)
		{
			AddForce(transform.rotation * force);
		}

		public void AddRelativeForce(float x, float y, float z)
		{
			AddRelativeForce(new Vector3(x, y, z));
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public float pitch = 1;

		/// <summary>
		/// Plays nothing here, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip shot)
		{
		}

		public void Stop()
		{
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
	}

	public sealed class Texture2D : Texture
	{
	}

	public sealed class Material : Object
	{
		public Texture mainTexture;
		public Color color = new Color(1, 1, 1, 1);

		internal Material Copy()
		{
			return (Material)MemberwiseClone();
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public sealed class MeshRenderer : Renderer
	{
	}

	public sealed class LineRenderer : Renderer
	{
		internal Dictionary<int, Vector3> positions = new Dictionary<int, Vector3>();

		public void SetPosition(int index, Vector3 point)
		{
			positions[index] = point;
		}
	}

	public sealed class ParticleEmitter : Component
	{
	}

	public sealed class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
	}

	public sealed class Animation : Behaviour
	{
		internal string playing;

		public void Play(string animationName)
		{
			playing = animationName;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
	}

	public sealed class GUISkin : Object
	{
	}

	public static class RenderSettings
	{
		public static float fogDensity;
		public static Color ambientLight;
	}
}
