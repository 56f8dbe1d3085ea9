// Stand-in for Unity 4's built-in components (renderers, colliders, camera, animation, audio,
// particles, meshes). Not Unity: only what the game's scripts and the player call.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Behaviour
	{
		public int sortingOrder;
		readonly Material[] ownMaterials = { new Material() };

		/// <summary>
		/// Here material returns the same shared object as sharedMaterial; in Unity, reading
		/// material gives the renderer its own copy.
		/// </summary>
		public Material material { get { return ownMaterials[0]; } }
		public Material sharedMaterial { get { return ownMaterials[0]; } }
		public Material[] materials { get { return ownMaterials; } }

		public Bounds bounds
		{
			get
			{
				BoxCollider2D box = GetComponent<BoxCollider2D>();
				return box != null ? box.bounds : new Bounds(transform.position, Vector3.Abs(transform.lossyScale));
			}
		}
	}

	public class Collider : Behaviour
	{
	}

	public class Collider2D : Behaviour
	{
		public Bounds bounds
		{
			get
			{
				Vector2 size = ((BoxCollider2D)this).size;
				return new Bounds(transform.position, Vector3.Scale(size, Vector3.Abs(transform.lossyScale)));
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
	}

	// Orthographic, 16 world units from the bottom of the screen to the top.
	public class Camera : Behaviour
	{
		static float unitsPerPixel { get { return 16f / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 screen)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (screen.x - Screen.width / 2f) * unitsPerPixel, centre.y + (screen.y - Screen.height / 2f) * unitsPerPixel, 0f);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 centre = transform.position;
			return new Vector3((world.x - centre.x) / unitsPerPixel + Screen.width / 2f, (world.y - centre.y) / unitsPerPixel + Screen.height / 2f, 0f);
		}
	}

	public enum WrapMode
	{
		Once,
		Loop,
		ClampForever
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float time;
		public float length = 1f;
		internal bool playing;
	}

	public class Animation : Behaviour
	{
		readonly List<AnimationState> clips = new List<AnimationState>();
		public WrapMode wrapMode = WrapMode.Once;

		// A clip the scene did not name is made on first use, one second long.
		public AnimationState this[string clipName]
		{
			get
			{
				AnimationState state = clips.Find(c => c.name == clipName);
				if (state == null)
				{
					state = new AnimationState { name = clipName };
					clips.Add(state);
				}
				return state;
			}
		}

		public bool isPlaying { get { return clips.Exists(c => c.playing); } }

		public bool Play()
		{
			return clips.Count > 0 && Play(clips[0].name);
		}

		/// <summary>
		/// An unknown name makes a new clip, and this returns true; Unity returns false when no
		/// such clip exists.
		/// </summary>
		public bool Play(string clipName)
		{
			AnimationState state = this[clipName];
			foreach (AnimationState clip in clips)
				clip.playing = clip == state;
			return true;
		}

		public void Rewind()
		{
			foreach (AnimationState clip in clips)
				clip.time = 0f;
		}

		public void Rewind(string clipName)
		{
			this[clipName].time = 0f;
		}

		public void Stop()
		{
			foreach (AnimationState clip in clips)
				clip.playing = false;
			Rewind();
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState clip in clips)
			{
				if (!clip.playing)
					continue;
				clip.time += deltaTime * clip.speed;
				if (clip.time < clip.length)
					continue;
				if (wrapMode == WrapMode.Loop)
					clip.time -= clip.length;
				else if (wrapMode == WrapMode.ClampForever)
					clip.time = clip.length;
				else
				{
					clip.playing = false;
					clip.time = 0f;
				}
			}
		}
	}

	public class Animator : Behaviour
	{
		public float speed = 1f;

		// The scenes have no animator states, so there is nothing to restart.
		public void Play(int stateNameHash)
		{
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;
		/// <summary>
		/// Stays true until Stop or Pause, even after a non-looping clip would have ended, unlike
		/// Unity.
		/// </summary>
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			if (clip != null)
				Host.Log(name + ": " + clip.name);
		}

		/// <summary>
		/// The time is ignored and the sound starts at once, unlike Unity, which waits for that
		/// time.
		/// </summary>
		public void PlayScheduled(double time)
		{
			Play();
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			Host.Log(name + ": " + oneShot.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}

	public class ParticleEmitter : Behaviour
	{
		public int particleCount { get; private set; }

		/// <summary>
		/// Emits exactly one particle; Unity's Emit() emits a random count between the emitter's
		/// minimum and maximum emission.
		/// </summary>
		public void Emit()
		{
			Emit(1);
		}

		public void Emit(int count)
		{
			particleCount += count;
			Host.Log(name + ": emit " + count);
		}

		public void ClearParticles()
		{
			particleCount = 0;
		}
	}

	public class ParticleSystem : Behaviour
	{
		public int particleCount { get; private set; }

		public void Emit(int count)
		{
			particleCount += count;
			Host.Log(name + ": emit " + count);
		}
	}

	// A quad: four vertices, the upper two with y > 0.
	public class Mesh : Object
	{
		Vector3[] points = { new Vector3(-0.5f, -0.5f), new Vector3(0.5f, -0.5f), new Vector3(-0.5f, 0.5f), new Vector3(0.5f, 0.5f) };

		public Vector3[] vertices
		{
			get { return (Vector3[])points.Clone(); }
			set { points = (Vector3[])value.Clone(); }
		}

		public int vertexCount { get { return points.Length; } }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
