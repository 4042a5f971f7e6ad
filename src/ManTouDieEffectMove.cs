/*
 * Moves a score effect toward the object tagged mantoutextpos at 1000 units per second and
 * destroys it on arrival.
 */
using UnityEngine;

public class ManTouDieEffectMove : MonoBehaviour {

	private	GameObject mantoutextPos;
	
	// Use this for initialization
	void Start () {
		
			mantoutextPos = GameObject.FindWithTag("mantoutextpos");
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
	     if (this.transform.position!=mantoutextPos.transform.position){
			    
			    // MoveTowards lands exactly on the target once within one step, so the equality
			    // check ends the flight; the target is reread each frame.
			    this.transform.position = Vector3.MoveTowards(this.transform.position,mantoutextPos.transform.position,Time.deltaTime*1000);
			}
		  else{
			  
			             Destroy(this.gameObject);   
		  }
}
}
