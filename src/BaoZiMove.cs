/*
 * Launches the baozi toward the pressed screen point when OnPress is called. The press becomes a
 * world point, its distance to the baozi is measured in the baozi's own z plane, and an impulse is
 * applied along the offset to that point.
 */
using UnityEngine;

public class BaoZiMove : MonoBehaviour {
	
	private Camera cam;
	private Vector3 MouseWorldPosition;
	
	private GameObject BaoZi;
	private float distance = 1.0f;
	private float force = 1100f; 
	
	
	void Awake(){
		
		cam = GameObject.FindWithTag("MainCamera").GetComponent< Camera>();
		
		BaoZi = GameObject.FindWithTag("baozi");

	}
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnPress(){
	
		  
		     if (BaoZi){
		
		    MouseWorldPosition = cam.ScreenToWorldPoint(Input.mousePosition);
		  distance = Vector3.Distance(new Vector3(MouseWorldPosition.x,MouseWorldPosition.y,BaoZi.transform.position.z),BaoZi.transform.position);
			
		    // Within 200 units the force is 1000, beyond it 1100; dividing the offset by the
		    // distance makes its size the force, so a press 150 units straight across gives an
		    // impulse of 1000.
		    if (distance<=200)
		   {
			   force = 1000f; 
		   }
		   else
		   {
			    force = 1100f; 
		   }
			BaoZi.transform.rigidbody.AddForce((MouseWorldPosition - BaoZi.transform.position)/distance*force,ForceMode.Impulse);
		
		}
	}
	
}
