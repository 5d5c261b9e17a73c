/*
 * Each frame copies the watched character's hp into this object's Slider, reading playerScript if
 * tagged Player, otherwise drummerScript.
 */
using UnityEngine;
using UnityEngine.UI;
public class hpCtrl : MonoBehaviour
{

	public GameObject character;
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		if (character.CompareTag("Player"))
			GetComponent<Slider>().value = character.GetComponent<playerScript>().hp;
		else
			GetComponent<Slider>().value = character.GetComponent<drummerScript>().hp;
	}
}
