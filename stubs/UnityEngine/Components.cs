// Stand-in for UnityEngine's built-in components (Animator, Animation, AudioSource, ParticleSystem, Rigidbody2D,
// colliders, TextMesh, GUIText, Light, Renderer): they keep what they are told so that hosts and tests can read it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public List<string> triggers = new List<string>();
		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool(string name, bool value) { bools[name] = value; }
		/// <summary>
		/// Triggers are kept and never consumed, unlike Unity, where a transition resets the
		/// trigger it uses.
		/// </summary>
		public void SetTrigger(string name) { triggers.Add(name); }
		internal override void OnCloned() { bools = new Dictionary<string, bool>(bools); triggers = new List<string>(triggers); }
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		public Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public string playing;

		public AnimationState this[string name]
		{
			get
			{
				// Unknown names get a fresh state here; Unity returns null.
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
		/// <summary>
		/// Always true; Unity returns false when there is no clip of that name.
		/// </summary>
		public bool Play(string animation, PlayMode mode) { playing = animation; return true; }
		internal override void OnCloned() { states = new Dictionary<string, AnimationState>(states); }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool isPlaying;
		public List<AudioClip> oneShots = new List<AudioClip>();

		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
		internal override void OnCloned() { oneShots = new List<AudioClip>(); }
	}

	public class ParticleSystem : Component
	{
		public int plays;
		public void Play() { plays++; }
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 force;
		public void AddForce(Vector2 f) { force = new Vector2(force.x + f.x, force.y + f.y); }
	}

	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class Collider2D : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		internal override void OnCloned() { material = new Material(); }
	}
}
