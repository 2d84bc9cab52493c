// Stand-in for the Unity engine: the built-in components, holding values and doing the plain thing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object {}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) {}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal Dictionary<string, object> properties = new Dictionary<string, object>();
		public void SetColor(string property, Color value) { properties[property] = value; }
		public void SetVector(string property, Vector4 value) { properties[property] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
		public Material[] materials { get { return new[] { material }; } }
		/// <summary>No cameras are modelled: a renderer is seen while it is enabled on an active object.</summary>
		public bool isVisible { get { return enabled && !destroyed && gameObject.active; } }
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public enum LightType { Spot, Directional, Point }
	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
		public float range = 10f;
		public LightType type = LightType.Spot;
		public LightShadows shadows = LightShadows.None;
	}

	public class LensFlare : Behaviour
	{
		public float brightness = 1f;
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	/// <summary>Plays its clip until the clip's length has passed, unless it loops or is stopped.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		bool playing;
		float played;

		public void Play() { playing = true; played = 0f; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip != null && (loop || played < clip.length); } }
		internal void advance(float seconds) { if(playing) played += seconds; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public string name;
		public float length = 1f;
		public float normalizedTime;
		public float speed = 1f;
		public bool enabled;
	}

	/// <summary>States by name; a playing state moves normalizedTime by speed x time / length.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		List<AnimationState> states = new List<AnimationState>();

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public void AddClip(AnimationClip clip, string name)
		{
			states.Add(new AnimationState { name = name, length = clip.length });
		}

		public void Play()
		{
			if(this[clip.name] == null) AddClip(clip, clip.name);
			this[clip.name].enabled = true;
		}

		public void Stop()
		{
			foreach(AnimationState s in states)
			{
				s.enabled = false;
				s.normalizedTime = 0f;
			}
		}

		internal void advance(float seconds)
		{
			foreach(AnimationState s in states) if(s.enabled) s.normalizedTime += s.speed * seconds / s.length;
		}

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }
	}

	public class ParticleSystem : Component
	{
		public int emitted;
		public void Emit(int count) { emitted += count; }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled camera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach(Component c in Engine.AllComponents()) if(c is Camera cam && cam.enabled && cam.gameObject.active) return cam;
				return null;
			}
		}
	}

	public class Collider : Component {}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	/// <summary>Moves its transform as asked; there is no ground to leave.</summary>
	public class CharacterController : Collider
	{
		public bool isGrounded { get { return true; } }
		public void Move(Vector3 motion) { transform.position = transform.position + motion; }
	}

	public class GUISkin : Object {}
}
