/*
 * Drives the baking scenes with Player scripts and checks the printed sound and scene lines along
 * with the state the last run leaves: fill amount, layer alphas, door and Next positions, and the
 * particle and drag components after a pour.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Player;

public class BakingTests
{
	[Fact]
	public void Cake_1_pours_bakes_and_goes_to_decorating()
	{
		// Removing click Next from Bake keeps the run in scene 4, so the oven state can still be
		// read. The final assertion replays the full Bake to reach scene 5.
		var output = Play(ToMixing(1, 2), Mix(1), "click Door", Bake.Replace("click Next", ""));
		Assert.DoesNotContain("scene 4\nsound Click_S", output);
		Assert.Equal(1, Get<Image>("Image").fillAmount, 2);
		Assert.True(Get<SpriteRenderer>("Layer").color.a < 0);
		Assert.True(Get<SpriteRenderer>("Layer2").color.a > 1);
		Assert.Equal("(-4.68, 1.64, 0)", Find("Door").transform.position.ToString());
		Assert.Equal("(2.46, 1.33, 0)", Find("Next").transform.position.ToString());
		Assert.EndsWith("sound Click_S\nsound Timer_S\nsound Gud_S\n", output);
		Assert.Contains("scene 5\n", Play(ToMixing(1, 2), Mix(1), Bake));
	}

	[Fact]
	public void Cake_2_fills_two_bowls_bakes_them_and_goes_to_the_wedding_cake()
	{
		var output = Play(ToMixing(2), Mix(2), BakeTwo);
		Assert.Contains("sound Timer_S\nsound Gud_S", output);
		Assert.Contains("scene 7\n", output);
	}

	[Fact]
	public void The_pour_stops_filling_at_full_size()
	{
		// The bowl is still held when the 5 seconds end. The layer's scale must stop between 1 and
		// 1.011, the particles must stop, and Bowl6 must have lost its Drag_A.
		Play(ToMixing(1, 2), Mix(1), "press Bowl6", "move 0.9 -1.7", "wait 5");
		Assert.InRange(Find("Layer").transform.localScale.x, 1f, 1.011f);
		Assert.False(Get<ParticleSystem>("Particle_M").isPlaying);
		Assert.Null(Get<Drag_A>("Bowl6"));
	}
}
