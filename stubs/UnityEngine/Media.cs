// Stand-in for the Unity engine's cameras, lights, audio and animation. Audio makes no sound: a
// source plays for its clip's length in simulated time. Animation moves no mesh: each named clip
// keeps its time, which runs by its speed and stops at either end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.camera != null && go.camera.enabled) return go.camera;
				return null;
			}
		}

		public static Camera mainCamera
		{
			get { return main; }
		}

		/// <summary>One world unit a pixel, from the camera's place: (x, y) pixels from the bottom
		/// left and z units in front.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + position;
		}
	}

	public sealed class Light : Behaviour
	{
	}

	public sealed class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		float level = 1;
		[NonSerialized] bool playing;
		[NonSerialized] double startTime;

		public float volume
		{
			get { return level; }
			set { level = Math.Max(0, Math.Min(1, value)); }
		}

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Engine.time - startTime < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startTime = Engine.time;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public sealed class AnimationState
	{
		float at;
		public float speed = 1;
		public float length;
		internal bool playing;
		/// <summary>Set when the clip ran to its end; setting the time clears it.</summary>
		internal bool ended;

		public float time
		{
			get { return at; }
			set
			{
				at = value;
				ended = false;
			}
		}
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		/// <summary>Gives the object a clip of that name and length.</summary>
		public void AddClip(string name, float length)
		{
			states[name] = new AnimationState { length = length };
		}

		public AnimationState this[string name]
		{
			get { return states.TryGetValue(name, out AnimationState s) ? s : null; }
		}

		/// <summary>Plays the clip alone; a clip that ran to its end starts again from its other end.</summary>
		public bool Play(string name)
		{
			AnimationState s = this[name];
			if (s == null)
			{
				Debug.Log("The animation state " + name + " could not be played because it couldn't be found!");
				return false;
			}
			foreach (AnimationState other in states.Values) other.playing &= other == s;
			if (!s.playing && s.ended) s.time = s.speed < 0 ? s.length : 0;
			s.playing = true;
			return true;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && s.playing;
		}

		internal void Advance(float delta)
		{
			foreach (AnimationState s in states.Values)
			{
				if (!s.playing) continue;
				float t = s.time + s.speed * delta;
				s.time = Math.Max(0, Math.Min(s.length, t));
				if (s.speed != 0 && (t >= s.length || t <= 0))
				{
					s.playing = false;
					s.ended = true;
				}
			}
		}

		internal string Describe()
		{
			var parts = new List<string>();
			foreach (var e in states)
				if (e.Value.playing) parts.Add(string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0} {1:0.00}/{2:0.00}", e.Key, e.Value.time, e.Value.length));
			return string.Join(", ", parts);
		}

		internal override void Cloned()
		{
			var copy = new Dictionary<string, AnimationState>();
			foreach (var e in states)
				copy[e.Key] = new AnimationState { time = e.Value.time, speed = e.Value.speed, length = e.Value.length };
			states = copy;
		}
	}
}
