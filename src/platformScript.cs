using UnityEngine;

public class platformScript : MonoBehaviour
{
	public GameObject wave;
	public Color color;
	GameObject player;
	public Material[] mats;
	GameObject logic;
	bool isCheckpoint = false;
	static bool fire;
	static float pressed;
	// Use this for initialization
	void Start()
	{
		this.logic = GameObject.FindGameObjectWithTag("GameController");
		player = GameObject.FindGameObjectWithTag("Player");
	}

	// Update is called once per frame
	void Update()
	{
		// Space is read once a frame; the next physics step fires it once, else it is dropped.
		if (Time.fixedTime > pressed)
			fire = false;
		if (Input.GetKeyDown(KeyCode.Space))
		{
			fire = true;
			pressed = Time.fixedTime;
		}
	}
	/// <summary>
	/// Firing only works while touching a platform; the wave takes this platform's colour.
	/// </summary>
	void OnCollisionStay(Collision col)
	{
		if (col.gameObject.CompareTag("Player"))
		{
			if (fire)
			{
				fire = false;
				print("shoot");
				foreach (GameObject w in GameObject.FindGameObjectsWithTag("Wave"))
				{
					w.SendMessage("Expire");
				}
				// Parented two levels up, so the wave is not a child of this platform.
				GameObject g = (GameObject)Instantiate(wave, player.transform.position, Quaternion.identity, transform.parent.parent);
				g.SendMessage("SetColor", color);
			}
		}
	}

	/// <summary>
	/// Each checkpoint platform fires SpawnPlats on every player landing, so re-landing spawns
	/// another batch.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (isCheckpoint && col.gameObject.CompareTag("Player"))
		{
			this.logic.SendMessage("SpawnPlats");
		}
	}

	public void SetCheckpoint()
	{
		isCheckpoint = true;
	}

}
