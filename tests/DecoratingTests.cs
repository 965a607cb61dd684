/*
 * Plays cake 1 from the menu through decorating and eating in stages. Lower and Upper cream the
 * two tiers with Sweep and add a ribbon each, Top pipes and adds a topping, and Fruit places a
 * flower and two fruits. Each stage starts where the one before it stops. Every block replays the
 * chain from the menu, because Play starts afresh and the assertions read only what the latest run
 * left.
 */
using UnityEngine;
using Xunit;
using static Player;

public class DecoratingTests
{
	/// <summary>
	/// Sweep(-1.6f) moves the held mouse along rows at y -1.1, -0.85, -0.6, -0.35, -0.1 and 0.15,
	/// turning between x 2.8 and -1.8.
	/// </summary>
	static readonly string Lower = $"click Button1\nclick Click_Cream2\nwait 1\n{Sweep(-1.6f)}\nrelease\nclick Button2\nclick Create_Rebin1\nwait 2";
	/// <summary>
	/// Starting from 0.16, the six rows run from y 0.66 up to 1.91, 0.25 apart.
	/// </summary>
	static readonly string Upper = $"click Next\nwait 1\nclick Click_Cream1\nwait 1\n{Sweep(0.16f)}\nrelease\nclick Button2\nclick Create_Rebin1\nwait 2";
	const string Top = "click Next\nwait 1\nclick Button3\nclick Select_Top1\npress 0 0.5\nmove 1 0.5\nrelease\nclick Button4\nclick Create_C1\nwait 2";
	const string Fruit = "click Next\nwait 1\nclick Button5\nclick Create_Flower1\nwait 1\npress 0 1.53\nmove 1 0\nrelease\nclick Button6\nclick Create_fruit1\nwait 0.2\nclick Create_fruit2\nwait 2";
	/// <summary>
	/// Flavour 3 is chosen here, which is why both cake sprites start as CakeColors3.
	/// </summary>
	static string ToDecorating => ToMixing(1, 3) + "\n" + Mix(1) + "\n" + Bake;

	[Fact]
	public void Both_tiers_are_creamed_and_decorated_to_the_eating_stage()
	{
		Assert.EndsWith("scene 5\nad video\n", Play(ToDecorating));
		Assert.Equal("CakeColors3", Get<SpriteRenderer>("Cake1").sprite.name);
		Assert.Equal("CakeColors3", Get<SpriteRenderer>("Cake2").sprite.name);

		// Lower creams the lower tier, changing Cake1's sprite, and adds one ribbon under Rebin1.
		Play(ToDecorating, Lower);
		Assert.Equal("CakeColr2", Get<SpriteRenderer>("Cake1").sprite.name);
		Assert.Equal(7, Find("Piping").transform.position.x);
		Assert.True(Get<tk2dButton>("Button2").enabled);
		Assert.Equal(1, Find("Rebin1").transform.childCount);
		Assert.Equal("(2.52, 2.72, 0)", Find("Next").transform.position.ToString());

		Play(ToDecorating, Lower, Upper);
		Assert.Equal("CakeColr1", Get<SpriteRenderer>("Cake4").sprite.name);
		Assert.Equal("CakeColr1", Get<SpriteRenderer>("Cake3").sprite.name);
		Assert.Equal(1, Find("Rebin2").transform.childCount);

		Play(ToDecorating, Lower, Upper, Top);
		Assert.True(Find("C_Parent").transform.childCount > 5);
		Assert.Equal(1, Find("Cp_Parent").transform.childCount);
		Assert.Equal(1, Find("Cp_Parent").transform.GetChild(0).GetComponent<_2dxFX_Jelly>().Inside);
		Assert.Equal("(2.52, 2.72, 0)", Find("Next").transform.position.ToString());

		Play(ToDecorating, Lower, Upper, Top, Fruit, "click Next", "wait 1");
		// Fruit presses at (0, 1.53) and releases at (1, 0), so the flower clone is expected where
		// the mouse let go.
		Assert.Equal("(1, 0, 0)", Find("Flowers1(Clone)").transform.position.ToString());
		Assert.Equal(1, Find("Fruit_Parent").transform.childCount);
		Assert.Equal("(0, 3.86, 0)", Find("Text1").transform.position.ToString());
	}

	[Fact]
	public void Twenty_bites_on_the_cake_bring_the_end_buttons()
	{
		var eating = ToDecorating + "\n" + Lower + "\n" + Upper + "\n" + Top + "\n" + Fruit + "\nclick Next\nwait 1";
		// The 20 bites click along y 0 from x -1 to 0.9, 0.1 apart.
		var output = Play(eating, "click 0 -3.5", Bites(20), "wait 1", "click Rate", "wait 1");
		Assert.Contains("sound Eat_S", output);
		// Instantiate appends "(Clone)", so this counts the eat masks left in the scene, and 20
		// are expected.
		Assert.Equal(20, System.Linq.Enumerable.Count(Engine.Objects, o => o.name == "Eat_Mask(Clone)"));
		Assert.Equal("(1.53, 3.87, -1)", Find("Rate").transform.position.ToString());
		Assert.EndsWith("url https://play.google.com/store/apps/details?id=com.example.dessertapp\n", output);
		// These runs leave out the click at (0, -3.5) and still reach the end buttons after 20
		// bites.
		Assert.EndsWith("scene 0\n", Play(eating, Bites(20), "wait 1", "click Home", "wait 1"));
		Assert.EndsWith("scene 1\n", Play(eating, Bites(20), "wait 1", "click Replay", "wait 1"));
	}

	[Fact]
	public void A_mask_counts_once_and_the_tier_completes_once_at_95()
	{
		// Five rows, then a partial sixth row at y 0.15 from x -1.8 to 0.55, stop the mask count
		// at 94 while the tier keeps its old sprite.
		var output = Play(ToDecorating, "click Button1", "click Click_Cream2", "wait 1", Sweep(-1.6f, 5), "move -1.8 0.15", "move 0.55 0.15");
		Assert.Equal(94, GameManager_A.Instance.Count_Mask);
		Assert.Equal("CakeColors3", Get<SpriteRenderer>("Cake1").sprite.name);
		// Split gives one piece more than the number of Particle_S lines, so this is the baseline
		// count.
		int before = output.Split("Particle_S").Length;
		// The same partial row, carried on to x 2.8, raises the count to 104 and changes the
		// sprite. It must add exactly one Particle_S line, even though the count passes 95 and
		// keeps rising.
		output = Play(ToDecorating, "click Button1", "click Click_Cream2", "wait 1", Sweep(-1.6f, 5), "move -1.8 0.15", "move 0.8 0.15", "move 2.8 0.15", "wait 1");
		Assert.Equal(104, GameManager_A.Instance.Count_Mask);
		Assert.Equal("CakeColr2", Get<SpriteRenderer>("Cake1").sprite.name);
		Assert.Equal(before + 1, output.Split("Particle_S").Length);
	}
}
