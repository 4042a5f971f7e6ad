using UnityEngine;

public class EffectDes : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		
			        // The effect removes itself two seconds after it starts.
			        Destroy(this.gameObject,2);
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
