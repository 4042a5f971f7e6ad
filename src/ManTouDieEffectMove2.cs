using UnityEngine;

public class ManTouDieEffectMove2 : MonoBehaviour {
	
	private	GameObject mantoutextPos;
	
	// Use this for initialization
	void Start () {
		
		mantoutextPos = GameObject.Find("ScorePic");
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Same flight as the other effect, but toward the object named ScorePic.
		if (this.transform.position!=mantoutextPos.transform.position){
			
			this.transform.position = Vector3.MoveTowards(this.transform.position,mantoutextPos.transform.position,Time.deltaTime*1000);
		}
		else{
			
			Destroy(this.gameObject);   
		}
	}
}
