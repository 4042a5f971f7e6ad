/*
 * On click, spawns the loading object and stores the current scene name in the static
 * loadedLevelName. From Level_Select it destroys the Score and Shop objects and loads Level_Play;
 * from any other scene it loads Level_Select asynchronously.
 */
using UnityEngine;

public class Back_Btn : MonoBehaviour {

	public static string loadedLevelName="LevelPlay_1";
	
	public GameObject loading;

	void Start () {
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	
	private void OnClick()
	{
		Instantiate(loading,loading.transform.position,loading.transform.rotation);
		
		
		loadedLevelName=Application.loadedLevelName;
		
		if(Application.loadedLevelName=="Level_Select"){
			GameObject s=GameObject.Find("Score");
			Destroy(s.gameObject);
			GameObject o=GameObject.Find("Shop");
			Destroy(o.gameObject);
			Application.LoadLevel("Level_Play");
		}else{
			Application.LoadLevelAsync("Level_Select");
		}
	}
}
