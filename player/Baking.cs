using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene 4: the pouring bowl Bowl6 fills Bowl1, which goes into the oven.</summary>
	static void Baking()
	{
		var s = Script<Scene4_A>("Scene4");
		s.Bowl1 = S("Bowl1", -6, -2.02f).With<BoxCollider>().With<Particle_Col>();
		(s.Layer, s.Layer2) = Layers(s.Bowl1, "Layer", "Layer2");
		s.Bowl2 = S("Bowl6", 7.36f, 1.17f, null, "Bowl2").With<Drag_A>();
		Particle("Particle_M", -0.9f, -0.3f, s.Bowl2, true);
		s.Mix = S("Mix", 0, 0.2f, s.Bowl2);
		s.Bake = Sprites("Bake", 5);
		s.Beforbake = Sprites("Beforbake", 5);
		s.MixColors = Sprites("MixColors", 5);
		s.Mycolors = Colors(5);
		(s.Oven, s.Bar, s.Image, s.Next, s.Ind) = Oven(s);
	}

	/// <summary>Scene 6: the pouring bowl Bowl3 fills Bowl5, then Bowl4; both go into the oven.</summary>
	static void BakingTwo()
	{
		var s = Script<Scene6_A>("Scene6");
		s.Bowl1 = S("Bowl5", -6, -2.02f).With<BoxCollider>().With<Particle_Col>();
		(s.Layer, s.Layer2) = Layers(s.Bowl1, "Layer", "Layer2");
		s.Bowl2 = S("Bowl3", 7.36f, 1.17f).With<Drag_A>();
		Particle("Particle_M", -0.9f, -0.3f, s.Bowl2, true);
		var bowl4 = S("Bowl4", 7.36f, -2.02f).With<BoxCollider>().With<Particle_Col2>();
		(s.Layer3, s.Layer4) = Layers(bowl4, "Layer3", "Layer4");
		s.Bake = Sprites("Bake", 5);
		(s.Oven, s.Bar, s.Image, s.Next, s.Ind) = Oven(s);
	}

	/// <summary>The batter, growing from scale 0 as it is poured, and the baked cake, faded in while baking.</summary>
	static (GameObject, GameObject) Layers(GameObject bowl, string batter, string baked)
	{
		var layer = S(batter, 0, 0.2f, bowl);
		layer.transform.localScale = Vector3.zero;
		var cake = S(baked, 0, 0.2f, bowl);
		cake.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
		return (layer, cake);
	}

	/// <summary>The oven, off screen until the pour is done, with its door and button (both off), the timer bar, Next, the pointer, sounds and particles.</summary>
	static (GameObject, GameObject, GameObject, GameObject, GameObject) Oven(Component s)
	{
		var oven = S("Oven", 0, 7);
		B("Door", -0.63f, -0.06f, s, "Click_Door", null, oven, false);
		B("Btn", 1.2f, 0.6f, s, "Click_Btn", null, oven, false);
		var bar = S("Bar", 0, 3.6f);
		bar.SetActive(false);
		var image = O("Image", 0, 0, bar).With<UnityEngine.UI.Image>();
		Particles("Particle_Oven", "Particle_1");
		Sounds("Particle_S", "Click_S", "Powder_S", "Gud_S");
		Sound("Timer_S", true);
		return (oven, bar, image, B("Next", 4.5f, 1.33f, s, "Next1"), S("Ind"));
	}
}
