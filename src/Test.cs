using UnityEngine;

/// <summary>
/// Scrolls the main texture on x at 0.5 UV units per second.
/// </summary>
public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		

	}
	
	// Update is called once per frame
	void Update () {
		renderer.material.SetTextureOffset ("_MainTex", new Vector2(0.5f * Time.time, 0));
	}
}
