// The start. Plays the engine's part: builds the scene that the editor would hold, from the real
// scripts, and stands in for the keyboard, reading the keys held in each frame from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Index i of these names lines up with material i, platform i and sprite i, and index 0
	/// (white) is also the stage's first sprite.
	/// </summary>
	static string[] colors = { "white", "red", "green", "blue", "yellow" };
	public static GameObject player, camera, stage, drummer;
	public static Slider[] bars;

	public static void Build()
	{
		Material[] mats = colors.Select(c => new Material { name = c }).ToArray();
		// The true argument keeps this template out of the scene list, so it gets no Start, Update
		// or physics; only copies made by Instantiate join the scene.
		GameObject wave = new GameObject("Wave", true);
		wave.tag = "Wave";
		wave.AddComponent<SphereCollider>().isTrigger = true;
		wave.AddComponent<MeshRenderer>();
		wave.AddComponent<waveScript>().waveMats = mats;
		GameObject[] platforms = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// Each platform template is also kept out of the scene, shares the wave template and
			// all five materials, and shows material i itself.
			platforms[i] = new GameObject(colors[i], true);
			platforms[i].transform.localScale = new Vector3(4, 1, 3.5f);
			platforms[i].AddComponent<BoxCollider>();
			platforms[i].AddComponent<MeshRenderer>().material = mats[i];
			platformScript p = platforms[i].AddComponent<platformScript>();
			p.wave = wave;
			p.mats = mats;
		}
		player = new GameObject("Player");
		player.tag = "Player";
		// Starts 2 up: platforms sit at y 0 with height 1, so once it has fallen, the unit-high
		// player box rests with its centre at y 1.
		player.transform.position = new Vector3(0, 2, 0);
		player.AddComponent<BoxCollider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<playerScript>();
		camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(0, 5, -10);
		camera.AddComponent<camCtrl>().player = player.transform;
		GameObject controller = new GameObject("GameController");
		controller.tag = "GameController";
		logic l = controller.AddComponent<logic>();
		l.platformSpawner = new GameObject("PlatformSpawner");
		l.platforms = platforms;
		Sprite[] sprites = colors.Select(c => new Sprite { name = c }).ToArray();
		stage = new GameObject("Stage");
		stage.AddComponent<SpriteRenderer>().sprite = sprites[0];
		drummer = new GameObject("Drummer");
		drummer.transform.position = new Vector3(0, 3, 20);
		drummer.AddComponent<BoxCollider>();
		drummerScript d = drummer.AddComponent<drummerScript>();
		d.stage = stage;
		d.sprites = sprites;
		d.wave = wave;
		// bars[0] belongs to the player and bars[1] to the drummer; Main and the tests read them
		// by that index.
		bars = new[] { player, drummer }.Select(Bar).ToArray();
	}

	static Slider Bar(GameObject character)
	{
		GameObject bar = new GameObject("HP " + character.name);
		bar.AddComponent<hpCtrl>().character = character;
		Slider s = bar.AddComponent<Slider>();
		s.value = 100;
		return s;
	}

	static void Main()
	{
		// Load keeps Build, so a later Application.LoadLevel rebuilds the scene and reassigns
		// player, camera, stage, drummer and bars.
		Application.Load(Build);
		string line;
		// Each input line is one frame: its space-separated words are the keys held, a blank line
		// is a frame with none, and end of input ends the run.
		while ((line = Console.ReadLine()) != null)
		{
			Application.Frame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			string waves = string.Concat(GameObject.FindGameObjectsWithTag("Wave").Concat(GameObject.FindGameObjectsWithTag("DrummerWave"))
				.Select(w => $" {w.tag} {w.GetComponent<MeshRenderer>().material.name} {w.transform.localScale.x:0.##}"));
			MonoBehaviour.print($"player {player.transform.position} hp {bars[0].value} {bars[1].value} camera z {camera.transform.position.z:0.##} stage {stage.GetComponent<SpriteRenderer>().sprite.name}{waves}");
		}
	}
}
