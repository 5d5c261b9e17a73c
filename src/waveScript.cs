/*
 * Expanding wave that grows 0.05 per axis each frame and is destroyed once its x scale passes 15;
 * its tag, Wave for the player's and DrummerWave for the drummer's, decides whom it damages and
 * what it can cancel.
 */
using UnityEngine;

public class waveScript : MonoBehaviour
{

	public Color color;
	public Material[] waveMats;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		transform.localScale += Vector3.one * 0.05f;

		if (transform.localScale.x > 15)
			Destroy(gameObject);
	}

	public void SetColor(Color c)
	{
		color = c;
		// Colours are compared to the exact constants, so only these five change the material;
		// waveMats must be ordered white, red, green, blue, yellow.
		if (c == Color.red)
			GetComponent<MeshRenderer>().material = waveMats[1];
		else if (c == Color.green)
			GetComponent<MeshRenderer>().material = waveMats[2];
		else if (c == Color.blue)
			GetComponent<MeshRenderer>().material = waveMats[3];
		else if (c == Color.yellow)
			GetComponent<MeshRenderer>().material = waveMats[4];
		else if (c == Color.white)
			GetComponent<MeshRenderer>().material = waveMats[0];
	}

	public Color GetColor()
	{
		return color;
	}

	void OnTriggerEnter(Collider other)
	{
		// Only a same-coloured drummer wave cancels a player wave; both are destroyed.
		if (other.gameObject.CompareTag("DrummerWave") && gameObject.CompareTag("Wave") && other.gameObject.GetComponent<waveScript>().color == color)
		{
			print("boom!!!!!");
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
		// Destroy takes effect at the end of the frame, so this check still runs after a cancel
		// above; five 20-point hits take the drummer from 100 to 0 and reload the current scene.
		if (other.gameObject.name.Equals("Drummer")&&(gameObject.CompareTag("Wave")))
		{
			print("hit drummer!");
			other.gameObject.GetComponent<drummerScript>().hp -= 20;
			if (other.gameObject.GetComponent<drummerScript>().hp <= 0)
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
		else if (other.gameObject.CompareTag("Player") && gameObject.CompareTag("DrummerWave"))
		{
			print ("hit player!");
			other.gameObject.GetComponent<playerScript>().hp -= 20;
			if (other.gameObject.GetComponent<playerScript>().hp <= 0)
			{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}

	public void Expire()
	{
		// Only the collider is disabled, so the wave stops hitting things but keeps growing until
		// its scale limit destroys it.
		gameObject.GetComponent<SphereCollider>().enabled = false;
	}
}
