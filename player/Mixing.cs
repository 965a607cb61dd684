using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene 3: ingredients along the bottom, dropped into the bowl above them, then the spoon.</summary>
	static void Mixing()
	{
		var s = Script<Scene3_A>("Scene3");
		var bowl = S("Bowl", 0, -0.6f);
		var items = O("Items", 0, 0, bowl);
		foreach (var layer in new[] { "Flour_L", "Egg_L1", "Egg_L2", "Butter_L", "Sugar_L", "Salt_L", "Powder_L", "Milk_L" })
			S(layer, 0, 0.3f, items).transform.localScale = Vector3.zero;
		s.Layer_Anim = S("Layer_Anim", 0, 0.3f, bowl);
		s.B1 = S("B1", 0, 0.3f, bowl).With<Mix_Complete_A>();
		// The stir clip of each flavour ends with the event that completes the mix.
		var stir = s.B1.AddComponent<Animator>();
		for (int f = 1; f <= 6; f++)
			stir.Clip("Play_Mix" + f, 4, "Mix_Complete");
		s.Flour = S("Flour", -2.4f, -2.2f, null, "Mix").With<Drag_A>();
		s.ButterB = S("Butter", -1.3f, -2.2f, null, "Mix");
		s.Sugar = S("Sugar", -0.2f, -2.2f, null, "Mix");
		s.Salt = S("Salt", 0.9f, -2.2f, null, "Mix");
		// The eggs sit in their box; over the bowl they are snapped to local (-3.4, 3.92).
		var eggs = S("EggBg", 2.4f, -1);
		s.Egg2 = S("Egg4", -0.5f, 0, eggs, "Mix");
		s.Egg1 = S("Egg1", 0.5f, 0, eggs, "Mix");
		S("Yolk1", -0.5f, 0, eggs);
		S("Yolk2", 0.5f, 0, eggs);
		s.Powder = S("Powder", 7, -1.9f, null, "Mix").With<Drag_A>();
		s.Milk = S("Milk", 7, -1.9f, null, "Mix");
		s.Plate = S("Plate", 7, -1.79f).With<Drag_A>();
		s.Itm1 = S("Itm1", -0.3f, 0.1f, s.Plate);
		s.Itm2 = S("Itm2", 0, 0.1f, s.Plate);
		s.Itm3 = S("Itm3", 0.3f, 0.1f, s.Plate);
		s.Spoon = S("Spoon", 7, 2.84f).With<Drag_A>();
		s.Ind = S("Ind");
		s.Next = B("Next", 4.5f, 1.33f, s, "Next1");
		s.IndPos = new[] { new Vector3(-2.4f, -1.4f, 0), new Vector3(1.9f, -0.2f, 0), new Vector3(2.9f, -0.2f, 0), new Vector3(-1.3f, -1.4f, 0), new Vector3(-0.2f, -1.4f, 0), new Vector3(0.9f, -1.4f, 0) };
		s.EggSp = new Sprite { name = "EggSp" };
		s.SpoonSp = Sprites("SpoonSp", 2);
		s.Fruits = Sprites("Fruits", 6);
		s.Layers = Sprites("Layers", 6);
		s.MyMaterials = Materials(6);
		Particles("Particle_F", "Particle_B", "Particle_S1", "Particle_Sa", "Particle_P", "Particle_M", "Particle_1");
		Sounds("Flour_S", "Egg_S", "Salt_S", "Milk_S", "Gud_S", "Particle_S", "Click_S");
		Sound("Mixing_S", true);
	}
}
