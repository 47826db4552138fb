/*
 * Stand-in for the game engine's built-in components (not the engine). Nothing is simulated or
 * drawn: each keeps the values that the scripts set on it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
	}
	public class BoxCollider : Collider { }
	public class MeshCollider : Collider { }

	public class WheelCollider : Collider
	{
		/// <summary>
		/// Nothing updates this in the stub, unlike Unity, where rpm is read-only and comes from
		/// the wheel simulation.
		/// </summary>
		public float rpm;
		public float steerAngle;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Vector2 mainTextureOffset;
		public Material() { }
		public Material(Material source) { name = source.name; color = source.color; mainTextureOffset = source.mainTextureOffset; }
	}

	public class Renderer : Component
	{
		Material own;
		public bool enabled = true;
		public Material sharedMaterial;
		public Material[] materials = new Material[0];
		public Material material
		{
			get
			{
				if (own == null) own = sharedMaterial = new Material(sharedMaterial ?? new Material());
				return own;
			}
			set { own = sharedMaterial = value; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] points = new Vector3[0];
		public void SetVertexCount(int count) { System.Array.Resize(ref points, count); }
		public void SetPosition(int index, Vector3 position) { points[index] = position; }
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000f;
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		/// <summary>
		/// Both overloads do nothing in this stub, while Unity plays the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public string name;
		public float speed = 1f;
		public float weight;
		public bool enabled;
		public float time;
		public float normalizedTime;
		public float length = 1f;
	}

	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		/// <summary>
		/// The clip is ignored, so each state keeps length 1, whereas Unity takes the length from
		/// the clip.
		/// </summary>
		public void AddClip(AnimationClip clip, string newName) { states.Add(new AnimationState { name = newName }); }
		public int GetClipCount() { return states.Count; }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		public void Sample() { }
		/// <summary>
		/// Only reports whether the named state exists; unlike Unity, nothing is enabled or
		/// advanced.
		/// </summary>
		public bool Play(string animation) { return this[animation] != null; }
		public void CrossFade(string animation) { }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
		public void SetInteger(string name, int value) { Parameters[name] = value; }
	}
}

namespace UnityEngine
{
	public enum AudioReverbPreset { Off, Generic, PaddedCell, Room, Bathroom, Livingroom, Stoneroom, Auditorium, Concerthall, Cave, Arena, Hangar, CarpetedHallway, Hallway, StoneCorridor, Alley, Forest, City, Mountains, Quarry, Plain, ParkingLot, SewerPipe, Underwater, Drugged, Dizzy, Psychotic, User }

	public class AudioReverbFilter : Behaviour { public AudioReverbPreset reverbPreset = AudioReverbPreset.User; }
	public class AudioChorusFilter : Behaviour { }
	public class AudioEchoFilter : Behaviour { }
	public class AudioDistortionFilter : Behaviour { public float distortionLevel = 0.5f; }
	public class AudioLowPassFilter : Behaviour { public float cutoffFrequency = 5000f; }
	public class AudioHighPassFilter : Behaviour { public float cutoffFrequency = 5000f; }
}
