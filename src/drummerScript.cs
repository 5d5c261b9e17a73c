/*
 * Keys u, i, o and p each spawn a wave at the drummer, tag it DrummerWave, colour it red, green,
 * blue or yellow, and switch the stage sprite to match for about 0.8 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class drummerScript : MonoBehaviour
{

	public GameObject stage;
	public int hp = 100;
	public Sprite[] sprites;
	public GameObject wave;
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// The index is shared by colors and sprites, so sprites needs at least five entries; index
		// 0 is never chosen by a key.
		Color[] colors = { Color.white, Color.red, Color.green, Color.blue, Color.yellow };
		if (Input.GetKeyDown("u"))
		{
			int i = 1;
			// The wave is parented to the drummer's parent rather than the drummer, so it does not
			// follow the drummer's transform.
			GameObject q = (GameObject)Instantiate(wave, transform.position, Quaternion.identity, transform.parent);
			q.tag = "DrummerWave";
			// This reaches waveScript.SetColor, which picks the wave material from the colour.
			q.SendMessage("SetColor", colors[i]);
			StartCoroutine("stageColor", i);
		}
		else if (Input.GetKeyDown("i"))
		{
			int i = 2;
			GameObject q = (GameObject)Instantiate(wave, transform.position, Quaternion.identity, transform.parent);
			q.tag = "DrummerWave";
			q.SendMessage("SetColor", colors[i]);
			StartCoroutine("stageColor", i);
		}
		else if (Input.GetKeyDown("o"))
		{
			int i = 3;
			GameObject q = (GameObject)Instantiate(wave, transform.position, Quaternion.identity, transform.parent);
			q.tag = "DrummerWave";
			q.SendMessage("SetColor", colors[i]);
			StartCoroutine("stageColor", i);
		}
		else if (Input.GetKeyDown("p"))
		{
			int i = 4;
			GameObject q = (GameObject)Instantiate(wave, transform.position, Quaternion.identity, transform.parent);
			q.tag = "DrummerWave";
			q.SendMessage("SetColor", colors[i]);
			StartCoroutine("stageColor", i);
		}
	}
	/// <summary>
	/// Shows sprites[i] until about 0.8 s of frame time has accumulated, then puts back sprites[0]
	/// as the resting stage sprite.
	/// </summary>
	IEnumerator stageColor(int i)
	{
		stage.GetComponent<SpriteRenderer>().sprite = sprites[i];
		float timer = 0;
		while (timer < 0.8f)
		{
			timer += Time.deltaTime;
			yield return null;
		}
		stage.GetComponent<SpriteRenderer>().sprite = sprites[0];
		yield break;

	}
}
