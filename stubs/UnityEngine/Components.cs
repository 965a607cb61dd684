// Stand-in for Unity's UnityEngine components: renderers, colliders, audio, particles, the animator,
// the camera and UI.Image, holding the state the game's scripts read and write; nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class Renderer : Component
	{
		public int sortingOrder;
		public Material material;
		public override string ToString() => $"{GetType().Name} order {sortingOrder} material {material?.name}";
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public override string ToString() => $"SpriteRenderer sprite {sprite?.name} order {sortingOrder} color {color}";
	}

	/// <summary>A box in x and y, its size and center scaled by the object's world scale.</summary>
	public class BoxCollider : Component
	{
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1), center;

		internal bool Holds(Vector3 p)
		{
			var s = transform.lossyScale;
			var c = transform.position + Vector3.Scale(center, s);
			return Math.Abs(p.x - c.x) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(p.y - c.y) <= Math.Abs(size.y * s.y) / 2;
		}

		public override string ToString() => "BoxCollider" + (enabled ? "" : " off");
	}

	public class AudioSource : Component
	{
		public bool loop;
		/// <summary>The clip's length in seconds.</summary>
		public float length = 1;
		bool playing;
		double start;

		public bool isPlaying => playing && (loop || Engine.time < start + length);

		public void Play()
		{
			playing = true;
			start = Engine.time;
			Engine.Out.WriteLine("sound " + name);
		}

		public void Stop() => playing = false;
		public override string ToString() => "AudioSource " + (isPlaying ? "playing" : "stopped");
	}

	public class ParticleSystem : Component
	{
		/// <summary>Set by the layout: while playing, the system hits the colliders that hold its position.</summary>
		public bool collision;
		public bool isPlaying { get; private set; }
		Color color = new Color(1, 1, 1, 1);

		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public MainModule main => new MainModule { system = this };

		public struct MainModule
		{
			internal ParticleSystem system;
			public Color startColor { get => system.color; set => system.color = value; }
		}

		public override string ToString() => $"ParticleSystem {(isPlaying ? "playing" : "stopped")} color {color}";
	}

	/// <summary>Each clip is started by its bool and, at its end, sends its animation event once.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, (float length, string message)> clips = new Dictionary<string, (float, string)>();
		string clip;
		float played;

		/// <summary>Set by the layout: the clip that the bool starts, its length and its end message.</summary>
		public void Clip(string boolName, float length, string message) => clips[boolName] = (length, message);

		public void SetBool(string name, bool value)
		{
			bools.TryGetValue(name, out var was);
			bools[name] = value;
			if (value && !was && clips.ContainsKey(name))
			{
				clip = name;
				played = 0;
			}
		}

		internal void Tick()
		{
			if (clip == null)
				return;
			played += speed * Engine.dt;
			if (played >= clips[clip].length)
			{
				var message = clips[clip].message;
				clip = null;
				gameObject.SendMessage(message);
			}
		}

		public override string ToString() => $"Animator speed {speed}" + string.Concat(bools.Where(b => b.Value).Select(b => " " + b.Key));
	}

	/// <summary>Maps a screen point to the same world x and y.</summary>
	public class Camera : Behaviour
	{
		public static readonly Camera main = new Camera();
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
		public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = new Vector3(p.x, p.y, -10), direction = new Vector3(0, 0, 1) };
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount;
		public override string ToString() => "Image fill " + Vector3.F(fillAmount);
	}
}
