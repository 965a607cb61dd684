// Stand-in for the Unity player loop and UnityEngine's static services (Input, Physics, Application,
// SceneManager, coroutines, messages). The player builds the scenes, sets the input and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame here lasts exactly 1/60 second and time counts frames, whereas Unity's frame
		/// time varies from frame to frame.
		/// </summary>
		public const float dt = 1f / 60;
		public static TextWriter Out = Console.Out;
		/// <summary>The player's scene layouts, by build index.</summary>
		public static Action<int> Build;
		public static bool quit;
		public static Vector3 Mouse;
		public static bool Held;
		public static KeyCode Key;

		internal static int ids;
		internal static bool down;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int frame;
		static int? next;
		static bool held;
		static GameObject pressed;

		public static double time => frame / 60.0;
		/// <summary>The objects of the loaded scene and those kept by DontDestroyOnLoad, active or not.</summary>
		public static IEnumerable<GameObject> Objects => objects;

		/// <summary>A fresh start at the given scene.</summary>
		public static void Start(int scene)
		{
			foreach (var o in objects.ToArray())
				Kill(o);
			routines.Clear();
			doomed.Clear();
			frame = 0;
			next = null;
			quit = Held = held = false;
			Build(scene);
		}

		public static void Frame()
		{
			frame++;
			down = Held && !held;
			bool up = held && !Held;
			held = Held;
			if (down)
				Send(pressed = Hit(Mouse)?.gameObject, "OnMouseDown");
			else if (up && pressed)
			{
				Send(pressed, "OnMouseUp");
				if (Hit(Mouse)?.gameObject == pressed)
					Send(pressed, "OnMouseUpAsButton");
				pressed = null;
			}
			else if (Held && pressed)
				Send(pressed, "OnMouseDrag");

			var live = objects.Where(o => o.activeInHierarchy).ToArray();
			var scripts = live.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (var b in scripts.Where(b => !b.started))
				if (b && b.enabled)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			foreach (var b in scripts)
				if (b && b.enabled)
					Call(b, "Update", null);
			foreach (var r in routines.ToArray())
				if (!r.owner)
					routines.Remove(r);
				else if (time >= r.wake - 1e-6)
				{
					routines.Remove(r);
					Step(r.owner, r.routine);
				}
			DG.Tweening.Tweener.Step(dt);
			foreach (var a in live.SelectMany(o => o.components.OfType<Animator>()).ToArray())
				a.Tick();
			foreach (var p in live.SelectMany(o => o.components.OfType<ParticleSystem>()).ToArray())
				if (p.collision && p.isPlaying)
					foreach (var c in At(p.transform.position).ToArray())
						Send(c.gameObject, "OnParticleCollision", p.gameObject);

			foreach (var o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
			if (next is int n)
			{
				next = null;
				foreach (var o in objects.ToArray())
					if (!Root(o).kept)
						Kill(o);
				pressed = null;
				Build(n);
				Out.WriteLine("scene " + n);
			}
		}

		static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

		static void Kill(Object o)
		{
			if (o.destroyed)
				return;
			o.destroyed = true;
			if (o is Component c)
				c.gameObject.components.Remove(c);
			if (o is GameObject g)
			{
				foreach (var child in g.transform.children.ToArray())
					Kill(child.gameObject);
				foreach (var k in g.components)
					k.destroyed = true;
				g.transform.parent?.children.Remove(g.transform);
				objects.Remove(g);
			}
		}

		/// <summary>Takes a prefab out of the scene: it is never found, run or hit.</summary>
		public static GameObject Prefab(GameObject g)
		{
			objects.Remove(g);
			return g;
		}

		internal static void Load(int scene) => next = scene;

		/// <summary>The enabled colliders of active objects that hold the point.</summary>
		internal static IEnumerable<BoxCollider> At(Vector3 p) =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled && c.Holds(p));

		/// <summary>The lowest z first, then the last made.</summary>
		internal static BoxCollider Hit(Vector3 p) =>
			At(p).OrderBy(c => c.transform.position.z).ThenByDescending(c => c.gameObject.id).FirstOrDefault();

		/// <summary>Reaches every enabled script on the object that has a method of that name.</summary>
		internal static void Send(GameObject g, string message, object value = null)
		{
			if (!g)
				return;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToArray())
				if (b && b.enabled)
					Call(b, message, value);
		}

		internal static void Call(MonoBehaviour b, string name, object value)
		{
			var key = (b.GetType(), name);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			object result;
			try
			{
				result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException, b.GetType().Name + "." + name);
				return;
			}
			if (result is IEnumerator routine)
				Step(b, routine);
		}

		static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			try
			{
				if (routine.MoveNext())
					routines.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
			catch (Exception e)
			{
				Report(e, owner.GetType().Name);
			}
		}

		/// <summary>As Unity's console does, an error in a script is printed and the game goes on.</summary>
		internal static void Report(Exception e, string where) => Out.WriteLine($"error in {where}: {e.GetType().Name}: {e.Message}");
	}

	/// <summary>
	/// Only None and Escape exist here, unlike Unity's full key list, so a key command naming any
	/// other key fails to parse.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape,
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.Mouse;
		/// <summary>
		/// The button number is ignored, so every button reads the one held flag, while Unity
		/// tracks the left, right and middle buttons apart.
		/// </summary>
		public static bool GetMouseButton(int button) => Engine.Held;
		public static bool GetMouseButtonDown(int button) => Engine.down;
		public static bool GetKey(KeyCode key) => Engine.Key == key;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			// Only colliders under the ray's origin in x and y count, and the direction and
			// maxDistance are ignored, unlike Unity, which casts along the ray up to that
			// distance.
			hit = new RaycastHit { collider = Engine.Hit(ray.origin) };
			return hit.collider != null;
		}
	}

	public static class Application
	{
		/// <summary>
		/// Prints the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url) => Engine.Out.WriteLine("url " + url);

		public static void Quit()
		{
			Engine.Out.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
	}
}
