using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene 5: cream over the masks of each tier, ribbons, toppings, the couple, flowers and fruit, then eating.</summary>
	static void Decorating()
	{
		var s = Script<Scene5_A>("Scene5");
		s.Buttons = Buttons(s, 6, "Create_It");
		s.Panels = new[] { Panel(s, 1, "Click_Cream", 6, "Create_It"), Panel(s, 2, "Create_Rebin", 3, "Create_It"), Panel(s, 3, "Select_Top", 3, "Create_It"),
			Panel(s, 4, "Create_C", 3, "Create_It"), Panel(s, 5, "Create_Flower", 3, "Create_It"), Panel(s, 6, "Create_fruit", 3, "Create_It") };
		(s.Cake1, s.Cake2, s.Cake3, s.Cake4, s.Stand, s.Piping) = Cake();
		s.MyColor = Colors(6);
		s.CakeColr = Sprites("CakeColr", 6);
		s.CakeColors = Sprites("CakeColors", 6);
		s.Mymaterial = Materials(6);
		(s.Newclr, s.ColorY, s.ColorW) = Highlights;
		s.Rebins = Prefabs("Rebins", 3);
		s.Toppings = Prefabs("Toppings", 3);
		foreach (var topping in s.Toppings)
			topping.AddComponent<BoxCollider>();
		s.Couple = Prefabs("Couple", 3);
		s.Flowers = Prefabs("Flowers", 3, "topp");
		s.Fruits = Prefabs("Fruits", 3, "topp");
		// Next is tagged too: a click on it while toppings are on would leave one under it and miss Next.
		(s.Next, s.Bg1, s.Eat_Mask, s.Text1, s.Replay, s.Home, s.Rate) = Ending(s, "Create_It");
		Masks(102, 7.11f, 0.76f, 5.67f, 0.94f);
		Parents("C_Parent", "Cp_Parent", "Fl_Parent", "Fruit_Parent", "Rebin1", "Rebin2");
	}

	/// <summary>Scene 7: cream over the masks of each tier, ribbons, the doll's hair and dress, flowers, fruit and cream, then eating.</summary>
	static void Wedding()
	{
		var s = Script<Scene7_A>("Scene7");
		s.Buttons = Buttons(s, 8);
		s.Panels = new[] { Panel(s, 1, "Click_Cream", 6), Panel(s, 2, "Create_Rebin", 3), Panel(s, 3, "Change_Dress", 3), Panel(s, 4, "Change_Hair", 9),
			Panel(s, 5, "Create_Cream", 3), Panel(s, 6, "Create_fruit", 3), Panel(s, 7, "Click_Cream", 6), Panel(s, 8, "Create_Flower", 3) };
		(s.Cake1, s.Cake2, s.Cake3, s.Cake4, s.Stand, s.Piping) = Cake();
		s.Doll = S("Doll", 0, 6);
		s.HairBg2 = S("HairBg2", 0, 0.3f, s.Doll);
		O("Hair", 0, 0.3f, s.Doll);
		O("Dres", 0, -0.3f, s.Doll);
		s.MyColor = Colors(6);
		s.MyColor2 = Colors(6);
		s.CakeColr = Sprites("CakeColr", 6);
		s.Doll_Clrs = Sprites("Doll_Clrs", 6);
		s.HairsBg = Sprites("HairsBg", 8);
		s.Mymaterial = Materials(6);
		(s.Newclr, s.ColorY, s.ColorW) = Highlights;
		s.Rebins = Prefabs("Rebins", 3);
		s.GHairs = Prefabs("GHairs", 9);
		s.Dresses = Prefabs("Dresses", 3);
		s.Toppings = Prefabs("Toppings", 3, "topp");
		s.Flowers = Prefabs("Flowers", 3, "topp");
		s.Fruits = Prefabs("Fruits", 3, "topp");
		(s.Next, s.Bg1, s.Eat_Mask, s.Text1, s.Replay, s.Home, s.Rate) = Ending(s);
		Particles("Particle_2");
		Sounds("Gud_S");
		Masks(97, 7.19f, 3.47f, 7.21f, 1.25f);
		Parents("Fl_Parent", "Fruit_Parent", "Rebin1", "Rebin2");
	}

	/// <summary>Newclr, ColorY and ColorW: a finished tier's button, a lit button, a used one.</summary>
	static readonly (Color, Color, Color) Highlights = (new Color(1, 0.5f, 0.5f, 1), new Color(1, 1, 0, 1), new Color(1, 1, 1, 1));

	/// <summary>
	/// The buttons down the left side: Button i opens Panels[i - 1]; the first two are shown, the second
	/// one off until the cream of a tier is done.
	/// </summary>
	static GameObject[] Buttons(Component s, int count, string tag = "Untagged")
	{
		var buttons = Enumerable.Range(1, count).Select(i => B("Button" + i, -2.8f, i == 8 ? 0 : 2 - (i + 1) % 2, s, "Select_One", i, null, i != 2, tag)).ToArray();
		foreach (var b in buttons.Skip(2))
			b.SetActive(false);
		return buttons;
	}

	/// <summary>A panel, hidden, of item buttons along the bottom, each sending the method with its number.</summary>
	static GameObject Panel(Component s, int n, string method, int count, string tag = "Untagged")
	{
		var panel = O("Panel" + n, 0, -3);
		for (int i = 1; i <= count; i++)
			B(method + i, 0.6f * i - 3, 0, s, method, i, panel, true, tag);
		panel.SetActive(false);
		return panel;
	}

	/// <summary>The two tiers (each a cake and its cream), the stand, and the piping bag off screen with its nozzle's particles.</summary>
	static (GameObject, GameObject, GameObject, GameObject, GameObject, GameObject) Cake()
	{
		var piping = S("Piping").With<BoxCollider>();
		piping.transform.position = new Vector3(7, 1.79f, -0.32f);
		Particle("Particle_C", -0.5f, -0.5f, piping, true);
		return (S("Cake1", 0, -1.2f), S("Cake2", 0, -1.2f), S("Cake3", 0, 0.6f), S("Cake4", 0, 0.6f), S("Stand", 0, -6), piping);
	}

	/// <summary>Next, the eating stage's objects and the end buttons, off screen; the sounds and particles of both scenes.</summary>
	static (GameObject, GameObject, GameObject, GameObject, GameObject, GameObject, GameObject) Ending(Component s, string tag = "Untagged")
	{
		Particles("Particle_1");
		Sounds("Particle_S", "Click_S", "Click_S2", "Eat_S", "Powder_S");
		return (B("Next", 4.52f, 2.72f, s, "Next1", null, null, true, tag), S("Bg1"), Engine.Prefab(S("Eat_Mask")), S("Text1", 0, 6.86f),
			B("Replay", -1.52f, 6, s, "Replay1"), B("Home", 0, 6, s, "Home1"), B("Rate", 1.53f, 6, s, "Rate1"));
	}

	/// <summary>
	/// Small masks in rows of 17, x from -2 to 2 and y up from -1.6, over the lower tier, and Abc's box over
	/// the cake; Next1 moves both 1.76 up, to the given places, over the upper tier.
	/// </summary>
	static void Masks(int count, float x, float y, float abcX, float abcY)
	{
		var masks = O("Masks", x, y - 1.76f);
		for (int i = 0; i < count; i++)
			S("Mask" + (i + 1), 0.25f * (i % 17) - 2 - x, 0.25f * (i / 17) + 0.16f - y, masks).With<Mask_Col>().AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
		var abc = O("Abc", abcX, abcY - 1.76f).AddComponent<BoxCollider>();
		abc.center = new Vector3(-abcX, 0, 0);
		abc.size = new Vector3(5, 3.5f, 1);
	}

	static void Parents(params string[] names)
	{
		foreach (var name in names)
			O(name);
	}
}
