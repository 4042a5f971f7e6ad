/*
 * Plays the plank-drop sound through the scene's MusicManager when this body hits a wall1-tagged
 * collider faster than 100 units per second.
 */
using UnityEngine;

public class PlankCllidePlaySound : MonoBehaviour {

	private MusicManager MusicManager;

	void Start () 
	{
		MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
	}
	
	void Update () 
	{
		
	}
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "wall1")
		{
			if(this.rigidbody.velocity.magnitude > 100)
			{
				MusicManager.PlayPlankDropDownSound();
			}
		}
	}

}
