/*
 * Plays a reaction when a baozi-tagged body hits this object: ManTouHitted above speed 700,
 * ManTouScare above 400, and nothing for slower hits.
 */
using UnityEngine;

public class PlayManTouAnim : MonoBehaviour {

	private exSpriteAnimation anim;

	void Start () 
	{
		anim = GetComponent<exSpriteAnimation>();
	}
	

	void Update () 
	{
	
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.tag == "baozi")
		{
			if(other.rigidbody.velocity.magnitude > 700)
			{
				anim.Stop();
				if(!anim.IsPlaying("ManTouHitted"))
				{
					anim.Play("ManTouHitted");
				}
			}
			else if(other.rigidbody.velocity.magnitude > 400)
			{
				anim.Stop();
				if(!anim.IsPlaying("ManTouScare"))
				{	
					anim.Play("ManTouScare");
				}
			}
		}
	}


}
