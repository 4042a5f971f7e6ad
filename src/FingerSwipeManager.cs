using UnityEngine;

/// <summary>
/// While enabled, switches off chapter selection on the main camera and switches it back on when
/// disabled.
/// </summary>
public class FingerSwipeManager : MonoBehaviour {
	
	
	private SelectBigLevel SelectBigLevel;
	
	// Use this for initialization
	void Start () {
		
		 this.SelectBigLevel.OnDisable();
	}

	// Update is called once per frame
	void Update () {
		
	}
	 void OnEnable(){
		
			// The reference is taken in OnEnable because it runs before Start.
			SelectBigLevel = GameObject.FindWithTag("MainCamera").GetComponent<SelectBigLevel>();
			
			SelectBigLevel.OnDisable();
		
	}
	
	void OnDisable(){
		
				SelectBigLevel.OnEnable();
	}
}
