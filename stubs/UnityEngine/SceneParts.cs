// Stands in for the scene parts without an engine behind them: Camera, Light, Renderer, Rigidbody, Collision, Animation, audio, particles, fog.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		// The camera that last rendered a frame.
		public static Camera current { get; internal set; }

		// The first enabled camera tagged "MainCamera".
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
				{
					if (c.enabled && c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		// A plain orthographic projection into screen pixels.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float aspect = (Screen.width * rect.width) / (Screen.height * rect.height);
			float vx = (v.x / (orthographicSize * aspect) + 1) / 2;
			float vy = (v.y / orthographicSize + 1) / 2;
			return new Vector3((rect.x + vx * rect.width) * Screen.width, (rect.y + vy * rect.height) * Screen.height, v.z);
		}
	}

	public class Light : Behaviour
	{
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		bool instanced;

		// The renderer's own copy of its material, made on first use.
		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { materials = new Material[] { value }; }
		}

		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					instanced = true;
					for (int i = 0; i < sharedMaterials.Length; i++)
					{
						// This overwrites the entries of sharedMaterials itself, so after the
						// first read sharedMaterials also returns the copies, unlike Unity, where
						// sharedMaterials keeps the originals.
						sharedMaterials[i] = new Material(sharedMaterials[i]);
					}
				}
				return sharedMaterials;
			}
			set
			{
				sharedMaterials = value;
				instanced = true;
			}
		}
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public float mass = 1;
		public Vector3 velocity;

		// Changes the velocity by force / mass.
		public void AddForce(Vector3 force)
		{
			// The change applies at once, with no time step and no isKinematic check, whereas
			// Unity's default mode scales by the fixed time step at the next physics update.
			velocity = velocity + force / mass;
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
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
	}

	public struct LayerMask
	{
		public int value;
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public AnimationClip clip;
		public float speed = 1;
		public float time;
		public bool enabled;

		public float length
		{
			get { return clip.length; }
		}
	}

	// Plays clips by name from the time the caller set; a playing state runs with the game time until its length, or to 0 at a negative speed, then stops at time 0.
	public class Animation : MonoBehaviour
	{
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();

		public void AddClip(AnimationClip newClip, string newName)
		{
			AnimationState s = states.Find(delegate(AnimationState st) { return st.name == newName; });
			if (s == null)
			{
				s = new AnimationState();
				s.name = newName;
				states.Add(s);
			}
			s.clip = newClip;
		}

		public AnimationState this[string name]
		{
			get
			{
				Init();
				return states.Find(delegate(AnimationState s) { return s.name == name; });
			}
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				return false;
			}
			foreach (AnimationState other in states)
			{
				other.enabled = false;
			}
			s.enabled = true;
			return true;
		}

		public void CrossFade(string name)
		{
			// This switches at once, whereas Unity fades in over 0.3 seconds by default.
			Play(name);
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.enabled;
		}

		void Init()
		{
			if (clip != null && states.Count == 0)
			{
				AddClip(clip, clip.name);
			}
		}

		void Update()
		{
			foreach (AnimationState s in states)
			{
				if (s.enabled)
				{
					s.time += Time.deltaTime * s.speed;
					if (s.speed < 0 ? s.time <= 0 : s.time >= s.length)
					{
						s.enabled = false;
						s.time = 0;
					}
				}
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			// isPlaying stays true until Stop, even with no clip, whereas in Unity it is false
			// without a clip and clears when a non-looping clip ends.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
		public static float volume = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential,
		ExponentialSquared
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance;
		public static FogMode fogMode;

		static RenderSettings()
		{
			Reset();
		}

		internal static void Reset()
		{
			ambientLight = new Color(0.2f, 0.2f, 0.2f);
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f);
			fogDensity = 0.01f;
			fogStartDistance = 0;
			fogEndDistance = 300;
			fogMode = FogMode.ExponentialSquared;
		}
	}

	public static class QualitySettings
	{
		/// <summary>
		/// This does nothing in the stub, whereas Unity switches to the quality level at that
		/// index.
		/// </summary>
		public static void SetQualityLevel(int index)
		{
		}
	}
}
