using UnityEngine;

public class DirtyWaterMove : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
		
		 DirtyWater();

	}
	
	void DirtyWater(){
		
		// Gravity switches on only once the scale is exactly one, so a drop hangs while it grows.
		if (this.transform.localScale == new Vector3(1,1,1)){
			
			rigidbody.useGravity = true;
		}
		else{
			                rigidbody.useGravity = false;
			
		}
		
	}
}
