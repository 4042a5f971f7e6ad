/*
 * Handles clicks on the big-level buttons of a level-select screen. Each click spawns a copy of
 * the loading object, then picks a scene from the clicked object's name. Levels 1, 3 and 5 show
 * their story scene on the first visit and their play scene after that; a persisted bool array
 * under the "PlayStory" key records which story scenes have been shown. Levels 2, 4 and 6 always
 * go straight to their play scene.
 */
using UnityEngine;

public class SelectGame : MonoBehaviour {

	// Use this for initialization
    private bool[] isPlayStory;
    public GameObject loading;
    private void Start()
    {
        // Cached here, but each story branch of OnClick reads the array again before using it.
        isPlayStory = PlayerPrefsX.GetBoolArray("PlayStory");
    }

	// Update is called once per frame
	private void Update () {
	
	}

    private void OnClick()
    {
        // Spawned before the name test, so a click on an unmatched object also creates a loading
        // copy.
        Instantiate(loading, loading.transform.position, loading.transform.rotation);
        if (UICamera.lastHit.transform.name == "Big_Level_1")
        {
            isPlayStory = PlayerPrefsX.GetBoolArray("PlayStory");
            // Index 0 belongs to level 1, index 1 to level 3 and index 2 to level 5, so the stored
            // array needs at least three entries.
            if (isPlayStory[0] == false)
            {
                Application.LoadLevel("Level_Story_1");
                // Marking and saving the flag sends the next click on Big_Level_1 down the else
                // branch to LevelPlay_1.
                isPlayStory[0] = true;
                PlayerPrefsX.SetBoolArray("PlayStory",isPlayStory);
            }
            else
            {
                Application.LoadLevel("LevelPlay_1");
            }
        }
        
        else if (UICamera.lastHit.transform.name == "Big_Level_2")
        {
            Application.LoadLevel("LevelPlay_2");
        }
        
        else if (UICamera.lastHit.transform.name == "Big_Level_3")
        {
            isPlayStory = PlayerPrefsX.GetBoolArray("PlayStory");
            if (isPlayStory[1] == false)
            {
                Application.LoadLevel("Level_Story_3");
                isPlayStory[1] = true;
                PlayerPrefsX.SetBoolArray("PlayStory", isPlayStory);
            }
            else
            {
                Application.LoadLevel("LevelPlay_3");
            }
        }
        
        else if (UICamera.lastHit.transform.name == "Big_Level_4")
        {
            Application.LoadLevel("LevelPlay_4");
        }
        
        else if (UICamera.lastHit.transform.name == "Big_Level_5")
        {
            isPlayStory = PlayerPrefsX.GetBoolArray("PlayStory");
            if (isPlayStory[2] == false)
            {
                Application.LoadLevel("Level_Story_5");
                isPlayStory[2] = true;
                PlayerPrefsX.SetBoolArray("PlayStory", isPlayStory);
            }
            else
            {
                Application.LoadLevel("LevelPlay_5");
            }
        }
        
        else if (UICamera.lastHit.transform.name == "Big_Level_6")
        {
            Application.LoadLevel("LevelPlay_6");
        }
        
    }
}
