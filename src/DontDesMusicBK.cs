using UnityEngine;

/// <summary>
/// Keeps the music object alive across scene loads.
/// </summary>
public class DontDesMusicBK : MonoBehaviour {

	void Start () {
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
