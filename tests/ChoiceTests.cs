/*
 * Checks the cake choice scene and the flavour pick after it: which cake stays chosen, the flavour
 * stored in GameManager_A, and the interstitial and scene lines printed on the way to mixing.
 */
using UnityEngine;
using Xunit;
using static Player;

public class ChoiceTests
{
	[Fact]
	public void Cake_1_is_chosen_once_then_the_flavour_pick_leads_to_mixing()
	{
		// Cake2 is clicked after Cake1 has been picked, but the choice must stay on Cake1. Cake1
		// stays at (0, -0.9, 0) with scale 1 and sorting order 10, Select_One stays 1, and Next
		// shows the loading object.
		Play("click Play", "wait 1", "click Cake1", "wait 1", "click Cake2", "click Next", "wait 0.5");
		Assert.True(Find("loading").activeSelf);
		Assert.Equal("(0, -0.9, 0)", GameObject.Find("Cake1").transform.position.ToString());
		Assert.Equal(1, GameObject.Find("Cake1").transform.localScale.x);
		Assert.Equal(10, Get<SpriteRenderer>("Cake1").sortingOrder);
		Assert.Equal(0, Get<SpriteRenderer>("Cake2").sortingOrder);
		Assert.Equal(1, GameManager_A.Instance.Select_One);
		var output = Play("click Play", "wait 1", "click Cake1", "wait 1", "click Next", "wait 2", "click Select_Flav3", "wait 1", "click Next", "wait 1");
		Assert.Contains("ad interstitial\nscene 2\n", output);
		Assert.Contains("scene 3\n", output);
		Assert.Equal(3, GameManager_A.Instance.Flavour);
	}

	[Fact]
	public void Picking_another_flavour_keeps_one_pulse_on_Next()
	{
		// Flavour 3 is picked 0.25 seconds after flavour 1. After 0.7 seconds more, Next must be
		// back at scale (1, 1, 1), so the two picks leave a single pulse rather than two
		// overlapping ones.
		Play("click Play", "wait 1", "click Cake1", "wait 1", "click Next", "wait 2", "click Select_Flav1", "wait 0.25", "click Select_Flav3", "wait 0.7");
		Assert.Equal("(1, 1, 1)", Find("Next").transform.localScale.ToString());
		Assert.Equal(3, GameManager_A.Instance.Flavour);
	}

	[Fact]
	public void Cake_2_skips_the_flavour_pick_with_flavour_6()
	{
		// Cake 2 goes from the choice straight to scene 3, with no flavour scene between, and
		// flavour 6 is stored.
		Assert.Contains("ad interstitial\nscene 3\n", Play("click Play", "wait 1", "click Cake2", "wait 1", "click Next", "wait 2"));
		Assert.Equal(6, GameManager_A.Instance.Flavour);
	}

	[Fact]
	public void Escape_goes_back_a_scene()
	{
		// From scene 2, each Escape loads the scene before it: first scene 1, then scene 0.
		Assert.EndsWith("scene 2\nscene 1\nscene 0\n", Play("click Play", "wait 1", "click Cake1", "wait 1", "click Next", "wait 2", "key Escape", "key Escape"));
	}
}
