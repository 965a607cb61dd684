/*
 * Plays cake 2 from the menu to the wedding cake and through its eating stage, checking the state
 * each replay leaves. Tiers creams both tiers and adds a ribbon to each, Doll picks hair 2 and
 * dress 1, and Toppings adds a flower, a fruit and cream. Each stage needs the ones before it, so
 * every block replays the whole chain from the menu.
 */
using UnityEngine;
using Xunit;
using static Player;

public class WeddingTests
{
	static string ToWedding => ToMixing(2) + "\n" + Mix(2) + "\n" + BakeTwo;
	/// <summary>
	/// The first tier is swept with five rows, y -1.1 to -0.1. The second gets six rows, y 0.66 to
	/// 1.91, after Button7 and a second cream are picked.
	/// </summary>
	static readonly string Tiers = $"click Button1\nclick Click_Cream1\nwait 1\n{Sweep(-1.6f, 5)}\nrelease\nclick Button2\nclick Create_Rebin1\nwait 2\n"
		+ $"click Next\nwait 1\nclick Button7\nclick Click_Cream2\nwait 1\n{Sweep(0.16f)}\nrelease\nclick Button2\nclick Create_Rebin1\nwait 2";
	const string Doll = "click Next\nwait 1\nclick Button4\nclick Change_Hair2\nwait 1\nclick Button3\nclick Change_Dress1\nwait 2";
	const string Toppings = "click Next\nwait 1\nclick Button8\nclick Create_Flower1\nwait 1\nclick Button6\nclick Create_fruit1\nwait 1\nclick Button5\nclick Create_Cream1\nwait 2";

	[Fact]
	public void The_wedding_cake_is_creamed_and_dressed_to_the_eating_stage()
	{
		// After both tiers, Cake1 and the upper tier sprites must have changed, and each ribbon
		// parent must hold exactly one child.
		var output = Play(ToWedding, Tiers);
		Assert.Contains("scene 7\nad video\n", output);
		Assert.Equal("CakeColr1", Get<SpriteRenderer>("Cake1").sprite.name);
		Assert.Equal("Doll_Clrs2", Get<SpriteRenderer>("Cake4").sprite.name);
		Assert.Equal("Doll_Clrs2", Get<SpriteRenderer>("Cake3").sprite.name);
		Assert.Equal(1, Find("Rebin1").transform.childCount);
		Assert.Equal(1, Find("Rebin2").transform.childCount);

		Play(ToWedding, Tiers, Doll);
		// After the doll stage, the doll sits at (0, 1.86, 0), the back hair shows sprite
		// HairsBg2, and the dress clone is drawn at sorting order 11.
		Assert.Equal("(0, 1.86, 0)", Find("Doll").transform.position.ToString());
		Assert.Equal("HairsBg2", Get<SpriteRenderer>("HairBg2").sprite.name);
		Assert.Equal(11, Find("Dres").transform.GetChild(0).GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal("(2.52, 2.72, 0)", Find("Next").transform.position.ToString());

		output = Play(ToWedding, Tiers, Doll, Toppings);
		Assert.Equal("(2.52, 2.72, 0)", Find("Next").transform.position.ToString());
		Assert.Equal(1, Find("Fl_Parent").transform.childCount);
		Assert.Equal(2, Find("Fruit_Parent").transform.childCount);

		// Leaving the toppings stage must end the output with Gud_S and then Click_S2, and it
		// starts the Particle_2 effect.
		Assert.EndsWith("sound Gud_S\nsound Click_S2\n", Play(ToWedding, Tiers, Doll, Toppings, "click Next", "wait 1"));
		Assert.True(Get<ParticleSystem>("Particle_2").isPlaying);
		Assert.Equal("(0, 3.86, 0)", Find("Text1").transform.position.ToString());
	}

	[Fact]
	public void Twenty_bites_bring_the_end_buttons()
	{
		// After 20 bites, Rate must print the store url and Replay must load scene 1.
		var output = Play(ToWedding, Tiers, Doll, Toppings, "click Next", "wait 1", Bites(20), "wait 1", "click Rate", "wait 1", "click Replay", "wait 1");
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.weddingcake\n", output);
		Assert.EndsWith("scene 1\n", output);
	}

	[Fact]
	public void Only_the_newest_hair_dress_and_ribbon_stay_and_hair_9_hides_the_back_hair()
	{
		// The Replace adds a second ribbon click before the first tier is left. Hair 3 is clicked
		// right after hair 9 with no wait, dress 2 replaces dress 1, and two fruits are clicked
		// 0.2 seconds apart.
		Play(ToWedding, Tiers.Replace("wait 2\nclick Next", "wait 1\nclick Create_Rebin2\nwait 1\nclick Next"), Doll,
			"click Button4", "click Change_Hair9", "click Change_Hair3", "wait 1", "click Button3", "click Change_Dress2", "wait 1",
			"click Next", "wait 1", "click Button6", "click Create_fruit1", "wait 0.2", "click Create_fruit2", "wait 1");
		Assert.Equal(1, Find("Rebin1").transform.childCount);
		// The newer ribbon is the one that must remain, as the only child of Rebin1.
		Assert.Equal("Rebins2(Clone)", Find("Rebin1").transform.GetChild(0).name);
		// The single clone left under Hair must be GHairs9, even with hair 3 clicked right after
		// it, and HairBg2 must be hidden.
		Assert.Equal("GHairs9(Clone)", Find("Hair").transform.GetChild(0).name);
		Assert.Equal(1, Find("Hair").transform.childCount);
		Assert.False(Find("HairBg2").activeSelf);
		Assert.Equal("Dresses2(Clone)", Find("Dres").transform.GetChild(0).name);
		Assert.Equal(1, Find("Dres").transform.childCount);
		// The two fruit clicks leave one child under Fruit_Parent.
		Assert.Equal(1, Find("Fruit_Parent").transform.childCount);
	}
}
