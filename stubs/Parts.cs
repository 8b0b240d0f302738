// Stand-in for the Unity engine, not a rebuild of it: sound, animation, light, render settings and UI
// parts that only record what the scripts ask of them.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>The clip of the last PlayOneShot, for a reader to see what sounded.</summary>
		public AudioClip lastOneShot;

		public void PlayOneShot(AudioClip clip) => lastOneShot = clip;

		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string clip)
		{
			playing = clip;
			return true;
		}

		/// <summary>True for the clip last played.</summary>
		public bool IsPlaying(string clip) => playing == clip;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) => bools[name] = value;

		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class Material : Object
	{
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
		public static Material skybox;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1f;

		/// <summary>Clamped to 0..1, as Unity's is.</summary>
		public float fillAmount
		{
			get => fill;
			set => fill = value < 0f ? 0f : value > 1f ? 1f : value;
		}
	}

	public class Text : Behaviour
	{
		public string text = string.Empty;
	}
}
