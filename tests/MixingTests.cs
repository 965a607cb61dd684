/*
 * Checks the mixing scene: the ingredients go into the bowl in Mix's order, a drag at the wrong
 * time or to the wrong place is undone, and a finished mix prints Gud_S and then loads scene 4 for
 * cake 1 or scene 6 for cake 2.
 */
using UnityEngine;
using Xunit;
using static Player;

public class MixingTests
{
	[Fact]
	public void Cake_1_mixes_every_ingredient_in_order_then_goes_to_baking()
	{
		// Dropping only the flour must print scene 3 with a chartboost ad, fill Flour_L to scale
		// 1, move Ind to (1.9, -0.2, 0) and leave Egg4 draggable as the next ingredient.
		var output = Play(ToMixing(1), Drop("Flour"));
		Assert.Contains("scene 3\nad chartboost\n", output);
		Assert.Contains("sound Flour_S", output);
		Assert.Equal(1, Find("Flour_L").transform.localScale.x);
		Assert.Equal(new Vector3(1.9f, -0.2f, 0).ToString(), Find("Ind").transform.position.ToString());
		Assert.NotNull(Get<Drag_A>("Egg4"));

		// The replacement stirs for 1 second and then holds the spoon at (3, 3) without releasing.
		// The mix must pause: animator speed 0 and no mixing sound. Sugar, Itm1 to Itm3 and the B1
		// animator state are read from this point.
		Play(ToMixing(1), Mix(1).Replace("wait 5\nrelease\nclick Next\nwait 1", "wait 1\nmove 3 3"));
		Assert.Equal("(-7, 1.3, 0)", Find("Sugar").transform.position.ToString());
		Assert.Equal(0, Get<Animator>("B1").speed);
		Assert.False(Get<AudioSource>("Mixing_S").isPlaying);
		Assert.Equal("Animator speed 0 Play_Mix4", Get<Animator>("B1").ToString());
		for (int a = 1; a < 4; a++)
			Assert.Equal("Items", Find("Itm" + a).transform.parent.name);

		output = Play(ToMixing(1), Mix(1));
		Assert.Contains("sound Gud_S", output);
		Assert.EndsWith("scene 4\n", output);
	}

	[Fact]
	public void Cake_2_mixes_without_the_plate_and_goes_to_scene_6()
	{
		var output = Play(ToMixing(2), Mix(2));
		Assert.Contains("sound Gud_S", output);
		Assert.EndsWith("scene 6\n", output);
	}

	[Fact]
	public void An_ingredient_moves_only_in_its_turn_and_goes_back_when_dropped_outside_the_bowl()
	{
		// Egg4 is pressed before the flour goes in, then dragged after it and released at (3, -2),
		// outside the bowl. Both times it must end back at (1.9, -1, 0), with no egg sound and an
		// empty egg layer.
		var output = Play(ToMixing(1), "press Egg4", "move 0 1", "release", Drop("Flour"), "press Egg4", "move 3 -2", "release");
		Assert.Equal("(1.9, -1, 0)", Find("Egg4").transform.position.ToString());
		Assert.DoesNotContain("Egg_S", output);
		Assert.Equal(0, Find("Egg_L1").transform.localScale.x);
	}
}
