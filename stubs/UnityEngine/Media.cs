// Stand-in for the Unity engine, not the engine: camera, animator, sound and text, with no
// rendering, animation clips or audio output. A clip that plays while the listener is not muted
// prints one line "sound: <clip name>".
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>
		/// The first active camera.
		/// </summary>
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				return cameras.Length > 0 ? (Camera)cameras[0] : null;
			}
		}
	}

	/// <summary>
	/// Keeps the parameters that the scripts set; a trigger stays on, as no clip consumes it.
	/// </summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly System.Collections.Generic.Dictionary<string, bool> flags = new System.Collections.Generic.Dictionary<string, bool>();

		public void SetBool(string name, bool value)
		{
			flags[name] = value;
		}

		public bool GetBool(string name)
		{
			return flags.TryGetValue(name, out bool value) && value;
		}

		public void SetTrigger(string name)
		{
			flags[name] = true;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float delay = -1;

		public void PlayOneShot(AudioClip oneShot, float volumeScale)
		{
			if (oneShot != null && AudioListener.volume > 0)
			{
				Console.WriteLine("sound: " + oneShot.name);
			}
		}

		public void Play()
		{
			PlayOneShot(clip, 1);
		}

		public void PlayDelayed(float seconds)
		{
			delay = seconds;
		}

		void Update()
		{
			if (delay >= 0 && (delay -= Time.deltaTime) < 0)
			{
				Play();
			}
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
