using UnityEngine;

public class DestoryEffect : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		   // The effect removes itself four seconds after it starts.
		   Destroy(this.gameObject,4);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
