using UnityEngine;

public class KnifeRotate : MonoBehaviour {
	private GameWindowUI_Btn Pause_btn;
	
	// Use this for initialization
	void Start () {
		
		Pause_btn = GameObject.FindWithTag("pause_btn").GetComponent< GameWindowUI_Btn>();
		
	}
	
	// Update is called once per frame
	void Update () {
		  // The knife spins only while the game is not paused, 5 degrees per frame, clockwise.
		  if (Pause_btn.isPlay){
			
		                transform.Rotate(new Vector3(0,0,-5));
		                  }
		
}
}
