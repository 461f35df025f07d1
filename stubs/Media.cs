// Stand-in for the game engine's cameras, input, legacy animation, sound and sprites (UnityEngine).
// Cameras are flat screens: screen point (x, y) is world (x, y). Clips and sounds are blank placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Camera : Behaviour {
		public static Camera[] allCameras {
			get { return Engine.objects.Where(g => g.live).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled).ToArray(); }
		}

		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }

		public Ray ScreenPointToRay (Vector3 position) {
			return new Ray(new Vector3(position.x, position.y, -1000), Vector3.forward);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static List<Touch> touches = new List<Touch>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		static Vector3 lastMouse;

		public static int touchCount { get { return touches.Count; } }

		public static Touch GetTouch (int index) { return touches[index]; }

		public static Vector3 mousePosition { get { return lastMouse; } }

		// Each frame the mouse moves to touch 0, and stays where the last touch was.
		internal static void Follow () { if (touches.Count > 0) lastMouse = touches[0].position; }

		static bool Phase (params TouchPhase[] phases) { return touches.Count > 0 && phases.Contains(touches[0].phase); }

		/// <summary>
		/// The button number is ignored and every button reads touch 0, unlike Unity, which tracks
		/// each mouse button on its own.
		/// </summary>
		public static bool GetMouseButton (int button) { return Phase(TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary); }
		public static bool GetMouseButtonDown (int button) { return Phase(TouchPhase.Began); }
		public static bool GetMouseButtonUp (int button) { return Phase(TouchPhase.Ended, TouchPhase.Canceled); }

		public static float GetAxis (string name) {
			float v;
			// An axis that was never set reads 0 here, while Unity throws for an axis name that is
			// not set up.
			return axes.TryGetValue(name, out v) ? v : 0;
		}
	}

	public class AnimationState {
		public float length = 1;
		public int layer;
	}

	public class Animation : Behaviour {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string clip = "default";
		double started = double.MinValue;

		public AnimationState this[string name] {
			get {
				if (!states.ContainsKey(name)) states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return Engine.now - started < this[clip].length; } }

		public void Play () { Play(clip); }

		public void Play (string name) {
			if (name == clip && isPlaying) return;
			clip = name;
			started = Engine.now;
		}

		/// <summary>
		/// The fade length is ignored and the clip starts at once, unlike Unity, which fades over
		/// that time.
		/// </summary>
		public void CrossFade (string name, float fadeLength) { Play(name); }

		public void Blend (string name, float targetWeight, float fadeLength) { Play(name); }

		internal override Component Clone () {
			var a = (Animation) base.Clone();
			a.states = new Dictionary<string, AnimationState>();
			return a;
		}
	}

	public enum AudioRolloffMode { Logarithmic, Linear }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float pitch = 1, volume = 1;
		public bool loop, playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }

		public void PlayOneShot (AudioClip clip) {
			if (enabled && gameObject.live) Engine.Log("sound " + (clip == null ? "" : clip.name));
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class ParticleRenderer : Component {
		public bool enabled = true;
	}
}
