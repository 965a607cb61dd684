/*
 * Checks the menu scene through the printed lines and the objects it leaves: the background music,
 * the Cake1 sprite swap, the Play and Policy buttons, Escape, Player's messages for commands it
 * cannot follow, and where the intro tweens end.
 */
using UnityEngine;
using Xunit;
using static Player;

public class MenuTests
{
	[Fact]
	public void Start_plays_the_music_and_swaps_the_cake_sprite_every_two_seconds()
	{
		// With a swap every 2 seconds, 3 seconds give one swap, to Cakes2. The 5-second run gives
		// two swaps, at 2 and 4 seconds, which bring back Cakes1.
		Assert.Equal("sound Bg_Sound\n", Play("wait 3"));
		Assert.Equal("Cakes2", Get<SpriteRenderer>("Cake1").sprite.name);
		Play("wait 5");
		Assert.Equal("Cakes1", Get<SpriteRenderer>("Cake1").sprite.name);
	}

	[Fact]
	public void Play_clicks_then_loads_scene_1_keeping_the_music()
	{
		Assert.EndsWith("sound Click_S\nscene 1\n", Play("click Play", "wait 1"));
		// The music object must still be playing after scene 1 loads.
		Assert.True(GameObject.Find("Bg_Sound").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void Policy_opens_the_privacy_page()
	{
		Assert.Contains("url http://www.studio.example/privacy-policy/", Play("click Policy", "wait 1"));
	}

	[Fact]
	public void Escape_quits_and_the_player_ends()
	{
		// Once Escape quits, the later Policy click must print no url, so the player follows no
		// commands after the quit.
		var output = Play("key Escape", "click Policy", "wait 1");
		Assert.Contains("quit", output);
		Assert.DoesNotContain("url", output);
	}

	[Fact]
	public void Commands_it_cannot_follow_say_so_and_the_game_goes_on()
	{
		// Each bad command prints its own message, and the commands after it still run through to
		// scene 1.
		var output = Play("click Nothing", "dance", "wait x", "click Play", "wait 1");
		Assert.Contains("no object Nothing", output);
		Assert.Contains("unknown command: dance", output);
		Assert.Contains("cannot follow: wait x", output);
		Assert.Contains("scene 1", output);
	}

	[Fact]
	public void Intro_tweens_reach_their_places_after_their_delays()
	{
		Play("wait 3");
		Assert.Equal("(0, 3.741, 0)", GameObject.Find("Text").transform.position.ToString());
		Play("wait 4");
		Assert.Equal("(0.725, -1.929, 0)", GameObject.Find("Play").transform.position.ToString());
		// Scale and angle are sampled at 4 seconds. Runs of 4.2 and 5 seconds must give different
		// values, so both tweens are still moving. CoupleS must stay between x -1.99 and -0.937
		// both times.
		float scale = GameObject.Find("Play").transform.localScale.x;
		float angle = GameObject.Find("CoupleS").transform.eulerAngles.z;
		Assert.InRange(scale, 0.95f, 1f);
		Assert.InRange(GameObject.Find("CoupleS").transform.position.x, -1.99f, -0.937f);
		Play("wait 4", "wait 0.2");
		Assert.NotEqual(scale, GameObject.Find("Play").transform.localScale.x);
		Play("wait 4", "wait 1");
		Assert.NotEqual(angle, GameObject.Find("CoupleS").transform.eulerAngles.z);
		Assert.InRange(GameObject.Find("CoupleS").transform.position.x, -1.99f, -0.937f);
	}
}
