using System.Linq;
using UnityEngine;

/// <summary>
/// The scene layouts, by build index: every object that the scripts find by name or hold in a field,
/// with the components they use. Sprites, materials and colours are blank placeholders; objects that
/// the scripts slide in start off screen.
/// </summary>
public static partial class Scenes
{
	public static void Build(int scene)
	{
		switch (scene)
		{
			case 0: Menu(); break;
			case 1: Choice(); break;
			case 2: Flavour(); break;
			case 3: Mixing(); break;
			case 4: Baking(); break;
			case 5: Decorating(); break;
			case 6: BakingTwo(); break;
			case 7: Wedding(); break;
		}
	}

	static void Menu()
	{
		var m = Script<Main_Menu_A>("Main_Menu");
		m.Text = S("Text", 0, 7);
		m.Play = B("Play", 0.725f, -6, m, "Play1");
		m.Couple = S("Couple", -6, -1.39f);
		m.Cake1 = S("Cake1", 6, -1.02f);
		m.Cake2 = S("Cake2", 6, 0);
		m.CoupleS = S("CoupleS", -6, -0.43f);
		m.Cakes = Sprites("Cakes", 2);
		Sound("Bg_Sound", true).With<SoundController_A>();
		Sounds("Click_S");
		B("Policy", -2.4f, 4.2f, m, "Policy");
	}

	static void Choice()
	{
		var s = Script<Scene1_A>("Scene1");
		s.Cake1 = B("Cake1", -6, -0.9f, s, "Select_One", 1);
		s.Cake2 = B("Cake2", 6, -0.9f, s, "Select_One", 2);
		s.Text = S("Text", 0, 3.5f);
		s.Next = B("Next", 4.5f, 1.33f, s, "Next1");
		(s.loading = S("loading")).SetActive(false);
		Particles("Particle_1");
		Sounds("Particle_S", "Click_S");
	}

	static void Flavour()
	{
		var s = Script<Scene2_A>("Scene2");
		s.Text = S("Text", 0, 3.5f);
		s.Next = B("Next", 4.5f, 1.33f, s, "Next1");
		s.Container = O("Container", -8, 0);
		// The tray ends at x 5.062, which brings the buttons to x -2 .. 2.
		for (int i = 1; i <= 5; i++)
			B("Select_Flav" + i, i - 8.062f, -1, s, "Select_Flav", i, s.Container);
		Particles("Particle_1");
		Sounds("Particle_S", "Click_S");
	}

	static GameObject O(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new() => O(name).AddComponent<T>();

	static GameObject With<T>(this GameObject g) where T : Component, new()
	{
		g.AddComponent<T>();
		return g;
	}

	/// <summary>An object with a sprite.</summary>
	static GameObject S(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
	{
		var g = O(name, x, y, parent).With<SpriteRenderer>();
		g.tag = tag;
		return g;
	}

	/// <summary>A tk2dButton: a sprite with a collider that, clicked, sends the method with the value to the script.</summary>
	static GameObject B(string name, float x, float y, Component script, string method, object value = null, GameObject parent = null, bool on = true, string tag = "Untagged")
	{
		var b = S(name, x, y, parent, tag).With<BoxCollider>().AddComponent<tk2dButton>();
		b.targetObject = script.gameObject;
		b.messageName = method;
		b.value = value;
		b.enabled = on;
		return b.gameObject;
	}

	static GameObject Sound(string name, bool loop = false)
	{
		var g = O(name);
		g.AddComponent<AudioSource>().loop = loop;
		return g;
	}

	static void Sounds(params string[] names)
	{
		foreach (var name in names)
			Sound(name);
	}

	/// <summary>A particle system with its renderer; with collision on, it hits the colliders under it.</summary>
	static GameObject Particle(string name, float x = 0, float y = 0, GameObject parent = null, bool collision = false)
	{
		var g = O(name, x, y, parent).With<Renderer>();
		g.AddComponent<ParticleSystem>().collision = collision;
		return g;
	}

	static void Particles(params string[] names)
	{
		foreach (var name in names)
			Particle(name);
	}

	static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToArray();
	static Material[] Materials(int count) => Enumerable.Range(1, count).Select(i => new Material { name = "Material" + i }).ToArray();
	static Color[] Colors(int count) => Enumerable.Range(1, count).Select(i => new Color(i / (float)count, 1, 1, 1)).ToArray();

	/// <summary>Objects for Instantiate, outside the scene.</summary>
	static GameObject[] Prefabs(string name, int count, string tag = "Untagged") =>
		Enumerable.Range(1, count).Select(i => Engine.Prefab(S(name + i, 0, 0, null, tag))).ToArray();
}
