// Stand-in for the Unity engine's built-in components (old 3.x/4.x API): bodies, contacts,
// animations, sounds, renderers and the camera. They keep what was played or set so that a caller
// can see it; the physics engine and the renderer are not rebuilt.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		public float drag, angularDrag, mass = 1;
		public Vector3 velocity { get; set; }

		// An impulse changes the velocity by force / mass.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }

		internal Collision(GameObject other) { gameObject = other; }
	}

	public class AnimationState
	{
		public int layer;
	}

	public class AnimationClip : Object { }

	public class Animation : Component
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		readonly HashSet<string> playing = new HashSet<string>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		// Scenes are not written, so every clip the game names is there.
		public AnimationClip GetClip(string name) { return new AnimationClip { name = name }; }

		public void Play(string animation) { playing.Add(animation); }
		public void Stop(string name) { playing.Remove(name); }
		public bool IsPlaying(string name) { return playing.Contains(name); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public bool loop, playOnAwake;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		public List<AudioClip> oneShots { get; private set; }

		public AudioSource() { oneShots = new List<AudioClip>(); }

		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Vector2 mainTextureScale = new Vector2(1, 1);

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			if (propertyName == "_MainTex")
				mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		Material own;

		// Each renderer gets its own copy of the shared material the first time it is asked for.
		public Material material
		{
			get { return own ?? (own = new Material { mainTexture = sharedMaterial.mainTexture, mainTextureOffset = sharedMaterial.mainTextureOffset, mainTextureScale = sharedMaterial.mainTextureScale }); }
		}
	}

	public class Camera : Component
	{
		public float orthographicSize = 320;

		// Maps a screen point through this orthographic camera; z is the distance from the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}
	}
}
