/*
 * Turns physics contacts into events for EventManager, with the behaviour chosen by this object's
 * own tag. A mantou1 raises CollisionEnter on wall1, bamboo, wheel or knife; a baozi raises it on
 * bamboo or knife; either raises TriggerStay while inside a fengshan trigger. A bowl raises no
 * event and instead counts fast baozi hits itself, playing a sound and a sprite clip per hit and
 * breaking on the third.
 */
using UnityEngine;

public class DestoryManTou : MonoBehaviour {
	
	public delegate void EnventHandler(GameObject e, Collision c);
	
	public event EnventHandler CollisionEnter;
	
	public delegate void EnventHandlerTrigger(GameObject e, Collider c);
	
	public event EnventHandlerTrigger TriggerStay;
	
	private MusicManager MusicManager;
	
	private tk2dAnimatedSprite Bowl;
	
	// 碗被包子撞击的次数
	private int n = 0;
	
	// Use this for initialization
	void Start () {
		
		 MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		
		  Bowl = GetComponent<tk2dAnimatedSprite>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision other){
		
		        if (this.gameObject.tag == "mantou1"){
			        if (other.gameObject.tag=="wall1"||other.gameObject.tag=="bamboo"||other.gameObject.tag=="wheel"||other.gameObject.tag=="knife"){
		   
		   
                if (CollisionEnter!=null)
			      {
                     CollisionEnter(this.gameObject,other);
				}
		   
		   
		}}
		         if (this.gameObject.tag == "baozi"){
                   if (other.gameObject.tag=="bamboo"||other.gameObject.tag == "knife"){
		   
                   if (CollisionEnter!=null)
			      {
                     CollisionEnter(this.gameObject,other);
				}
			
		         }}
		         if (this.gameObject.tag == "bowl" && other.gameObject.tag == "baozi"){
		
		               Vector3 vel = other.rigidbody.velocity;
					
                       // Only baozi hits faster than 400 count: speeds 500, 300, 450 and 600 give
                       // n of 1, unchanged, 2 and 3, and the third breaks the bowl.
                       if (vel.magnitude>400){
			
                              n++;   
						    if(n>=3)
							{
							     MusicManager.PlayBowlSuiSound();
						    Destroy(this.gameObject);
						    }
						    else
						    {
							  MusicManager.PlayBowlSuiBeforeSound();
						    }
							  // Still runs after Destroy, since Unity removes the object at the
							  // end of the frame; the hit count selects the sprite clip.
							  Bowl.Play(n);
			
		}
		
	}
		
	}
		
	void OnTriggerStay(Collider other){
		
		       if (this.gameObject.tag == "baozi"||this.gameObject.tag == "mantou1"){
				   
		            if (other.gameObject.tag == "fengshan"){
			
			if (TriggerStay!=null)
			{
				TriggerStay(this.gameObject,other);

			}
			 }
			 }
        }
}
