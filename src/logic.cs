/*
 * Lays out the track in batches of 20 rows of three platforms, one batch at Start and another each
 * time a checkpoint platform is landed on.
 */
using UnityEngine;

public class logic : MonoBehaviour
{
	public GameObject platformSpawner;
	public GameObject platform;
	public GameObject[] platforms;

	int rowCount = 0;
	// Use this for initialization
	void Start()
	{
		SpawnPlats();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void SpawnPlats()
	{
		Color[] colors = { Color.white, Color.red, Color.green, Color.blue, Color.yellow };
		for (int i = rowCount; i < rowCount + 20; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				// The integer Random.Range excludes its upper bound, so rd is 1 to 4 and picks
				// both prefab and colour, never index 0 or white.
				int rd = Random.Range(1, 5);
				GameObject q = (GameObject)Instantiate(platforms[rd], new Vector3((j - 1) * 5, 0, i * 3.5f), Quaternion.identity, platformSpawner.transform);
				q.GetComponent<platformScript>().color = colors[rd];

				// Rows 10, 30, 50 and so on are checkpoints, so each new batch appears ten rows
				// before the current one ends.
				if ((i - 10) % 20 == 0)
				{
					q.SendMessage("SetCheckpoint");
					print("ccc");
				}
			}
		}
		rowCount += 20;
	}
}
