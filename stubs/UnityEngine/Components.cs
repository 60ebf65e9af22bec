// Stand-in for the Unity engine's built-in components and assets, written for this project: plain
// records of what the scripts set and play, with no sound, picture or physics. It is not the Unity engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Quaternion _rotation = Quaternion.identity;
		public Vector3 position;

		public Quaternion rotation { get => _rotation; set => _rotation = value.Normalized(); }
		public Vector3 eulerAngles { get => _rotation.eulerAngles; set => _rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => _rotation * Vector3.forward;

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
		public void Translate(Vector3 translation) => position += _rotation * translation;
		public void Rotate(float x, float y, float z) => rotation = _rotation * Quaternion.Euler(x, y, z);
		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class MovieTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Font : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public bool mute;
		/// <summary>Every clip given to PlayOneShot, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		/// <summary>How many times Play started the clip; with no clip length here, a started clip plays on.</summary>
		public int starts;
		public bool isPlaying => starts > 0;
		public void Play() => starts++;
		public void PlayOneShot(AudioClip clip) => played.Add(clip);

		internal override Component CloneFor(GameObject owner)
		{
			var copy = (AudioSource)base.CloneFor(owner);
			copy.played = new List<AudioClip>();
			return copy;
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The last clip given to CrossFade.</summary>
		public string crossFaded;
		public void CrossFade(string animation) => crossFaded = animation;
	}

	public class Rigidbody : Component
	{
		/// <summary>The sum of the forces added.</summary>
		public Vector3 force;
		public void AddForce(Vector3 f) => force += f;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}

	public class Collider : Component { }

	public class CharacterController : Collider { }

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}
}
