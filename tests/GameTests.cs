using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share the engine's state, never run in parallel.
public class GameTests
{
	static Color[] colors = { Color.red, Color.green, Color.blue, Color.yellow };

	public GameTests()
	{
		// Gravity is a static field that Load does not reset, so it is set again before each
		// build.
		Physics.gravity = Vector3.down * 9.81f;
		Application.Load(Scene.Build);
		Application.Frame();
	}

	static void Frames(int n, params string[] keys)
	{
		for (int i = 0; i < n; i++)
			Application.Frame(keys);
	}

	static GameObject[] Tagged(string tag) => GameObject.FindGameObjectsWithTag(tag);
	/// <summary>
	/// The five platform templates are kept out of the scene list, so only spawned platforms are
	/// found.
	/// </summary>
	static GameObject[] Platforms() => Tagged("Untagged").Where(g => g.GetComponent<platformScript>() != null).ToArray();

	static Vector3 Player() => Scene.player.transform.position;
	static Color ColorOf(GameObject wave) => wave.GetComponent<waveScript>().color;
	/// <summary>
	/// Maps red, green, blue and yellow to u, i, o and p; any other colour, white included, gives
	/// index -1 and the string indexer throws.
	/// </summary>
	static string Key(Color color) => "uiop"[Array.IndexOf(colors, color)].ToString();

	// Stands the player on the platform at z and fires.
	static GameObject FireAt(float z)
	{
		// y 1 is the resting height on a platform: its top at 0.5 plus half the player's unit
		// height. Space is new on the second frame and still held on the third, so GetKeyDown is
		// true only once.
		Scene.player.transform.position = new Vector3(0, 1, z);
		Frames(1, "s");
		Frames(2, "s", "space");
		// Copied waves are appended to the scene list, so the last one found is the newest.
		return Tagged("Wave").Last();
	}

	[Fact]
	public void PlayerRunsEasesBetweenLanesAndIsPutBackBelowTheTrack()
	{
		// One frame of fall: speed g/60 moved for 1/60 s, so y = 2 - g/3600; the expected value
		// means a downward pull of 20 in that frame.
		Assert.Equal(2 - 20f / 3600, Player().y, 4);
		Frames(25);
		float z = Player().z;
		Assert.Equal(1, Player().y, 4);
		Frames(1, "w");
		Assert.Equal(z + 0.2f, Player().z, 4);
		Frames(1, "a");
		Frames(1, "a");
		Assert.Equal(-3.75f, Player().x);
		Frames(1, "d");
		Assert.Equal(0.625f, Player().x);
		Frames(1);
		Assert.Equal(0.3125f, Player().x);
		Assert.Equal(Player().z - 10, Scene.camera.transform.position.z, 4);
		Scene.player.transform.position = new Vector3(0, -7, 0);
		Frames(1);
		Assert.Equal(new Vector3(0, 2, 0.1f), Player());
	}

	[Fact]
	public void TrackIsTwentyRowsOfThreeAndRowTenSpawnsTheNext()
	{
		Assert.Equal(Enumerable.Range(0, 20).SelectMany(i => new[] { -5, 0, 5 }.Select(x => new Vector3(x, 0, i * 3.5f))), Platforms().Select(p => p.transform.position));
		Assert.DoesNotContain(Color.white, Platforms().Select(p => p.GetComponent<platformScript>().color));
		Scene.player.transform.position = new Vector3(0, 1, 32);
		Frames(10);
		Assert.Equal(120, Platforms().Length);
	}

	[Fact]
	public void SpaceFiresThePlatformsColourAndExpiresTheEarlierWaves()
	{
		GameObject first = FireAt(17.5f);
		Assert.Equal(Platforms().Single(p => p.transform.position == new Vector3(0, 0, 17.5f)).GetComponent<platformScript>().color, ColorOf(first));
		Frames(1, "s", "u");
		GameObject second = FireAt(17.5f);
		Assert.False(first.GetComponent<SphereCollider>().enabled);
		Assert.True(second.GetComponent<SphereCollider>().enabled);
		Assert.True(Tagged("DrummerWave")[0].GetComponent<SphereCollider>().enabled);
		FireAt(19.25f);
		Assert.Equal(3, Tagged("Wave").Length);
	}

	[Fact]
	public void DrummerKeysFireTheirColourAndFlashTheStage()
	{
		Sprite[] sprites = Scene.drummer.GetComponent<drummerScript>().sprites;
		for (int i = 0; i < 4; i++)
		{
			Frames(1, "uiop"[i].ToString());
			Assert.Equal(colors[i], ColorOf(Tagged("DrummerWave").Last()));
			Frames(47);
			Assert.Same(sprites[i + 1], Scene.stage.GetComponent<SpriteRenderer>().sprite);
			Frames(2);
			Assert.Same(sprites[0], Scene.stage.GetComponent<SpriteRenderer>().sprite);
		}
	}

	[Fact]
	public void WavesGrowUntilFifteenAndAPlayerWaveCancelsOnlyItsColour()
	{
		Frames(1, "u");
		GameObject wave = Tagged("DrummerWave")[0];
		Frames(1);
		Frames(269, "u");
		Assert.Equal(2, Tagged("DrummerWave").Length);
		Assert.Equal(14.5f, wave.transform.localScale.x, 3);
		Frames(20);
		Assert.Empty(Tagged("DrummerWave"));
		GameObject mine = FireAt(20.5f);
		Frames(1, "s", Key(ColorOf(mine)));
		Frames(1, "s", Key(colors.First(c => c != ColorOf(mine))));
		Frames(30, "s");
		Assert.Empty(Tagged("Wave"));
		Assert.NotEqual(ColorOf(mine), ColorOf(Tagged("DrummerWave").Single()));
	}

	[Fact]
	public void HitsCostTwentyOnTheBarsAndZeroHpLoadsTheSceneAfresh()
	{
		Color[] others = colors.Where(c => c != ColorOf(FireAt(17.5f))).ToArray();
		Frames(70, "s");
		Assert.Equal(80, Scene.bars[1].value);
		Frames(1, "s", Key(others[0]));
		Frames(70, "s");
		Assert.Equal(80, Scene.bars[0].value);
		GameObject player = Scene.player;
		// At 20, one more hit of 20 brings the player to zero.
		player.GetComponent<playerScript>().hp = 20;
		Frames(1, "s", Key(others[1]));
		Frames(70, "s");
		Assert.NotSame(player, Scene.player);
		Assert.Equal(100, Scene.player.GetComponent<playerScript>().hp);
	}

	[Fact]
	public void NoFiringInTheAirAndAnExpiredWaveNeitherCancelsNorHits()
	{
		Frames(2, "space");
		Assert.Empty(Tagged("Wave"));
		GameObject expired = FireAt(20.5f);
		FireAt(38.5f);
		Frames(1, "s", Key(ColorOf(expired)));
		Frames(45, "s");
		Assert.Single(Tagged("DrummerWave"));
		Assert.Equal(100, Scene.drummer.GetComponent<drummerScript>().hp);
	}
}
