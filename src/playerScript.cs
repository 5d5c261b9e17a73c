/*
 * Drives the player forward, steers it toward lanes at x -5, 0 or 5 matching the platform columns,
 * and strengthens gravity at Start.
 */
using UnityEngine;

public class playerScript : MonoBehaviour
{
	public int hp = 100;
	// Use this for initialization
	void Start()
	{
		print(Physics.gravity.y);
		Physics.gravity = Vector3.down * 20;
	}

	// Update is called once per frame
	void Update()
	{
		transform.Translate(0f, 0f, Input.GetAxis("Vertical") * 0.1f);
		if (Input.GetKey(KeyCode.A))
		{
			// Each frame closes half the remaining gap to the lane, e.g. from x 0 holding A: -2.5,
			// -3.75, -4.375.
			transform.position = new Vector3(transform.position.x + ((-5) - transform.position.x) * 0.5f, transform.position.y, transform.position.z);
		}
		else if (Input.GetKey(KeyCode.D))
		{
			transform.position = new Vector3(transform.position.x + ((5) - transform.position.x) * 0.5f, transform.position.y, transform.position.z);

		}
		else
		{
			transform.position = new Vector3(transform.position.x + ((0) - transform.position.x) * 0.5f, transform.position.y, transform.position.z);
		}

		// Falling below y -6 puts the player back at (0, 2, 0).
		if (transform.position.y < -6)
			transform.position = new Vector3(0, 2, 0);

		transform.Translate(Vector3.forward * 0.1f);
	}
}
