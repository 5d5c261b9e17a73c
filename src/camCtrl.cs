/*
 * Camera holds its x and y and follows the player along z, keeping the z gap it had at Start.
 */
using UnityEngine;

public class camCtrl : MonoBehaviour
{

	public Transform player;
	Vector3 pPosOrg;
	Vector3 posOrg;

	void Start()
	{
		pPosOrg = player.position;
		posOrg = transform.position;
	}
	
	// Update is called once per frame
	void Update()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, (player.position.z - pPosOrg.z)+posOrg.z);

	}
}
