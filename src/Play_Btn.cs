/*
 * Shared click handler for the main-menu buttons, choosing what to do from the name of the object
 * UICamera last hit. Play loads the level select scene, Setting toggles the music and help buttons
 * between two animations, Music toggles background music and a mute marker, and Help opens a web
 * page.
 */
using UnityEngine;

public class Play_Btn : MonoBehaviour {
    /// <summary>
    /// Tracks which pair of settings animations plays next; each Setting click flips it.
    /// </summary>
    bool isSetting = false;
    public GameObject Music_btn;
    public GameObject Help_btn;
    GameObject musicbk;
    AudioSource musicBK;
    public GameObject loading;


	// Use this for initialization
	void Start () 
    {
        if (transform.name == "Music_Btn")
        {
            // Only the music button looks up the background-music clone. If the clone is missing,
            // toggling still flips DataManage.isMusic but plays or pauses nothing.
            musicbk = GameObject.Find("musicBK(Clone)");
            if (musicbk)
            {
                musicBK = musicbk.GetComponent<AudioSource>();
            }
        }

      
        if (animation && animation.GetClip("Play_btn"))
        {
            // Putting Play_btn on layer 1 gives it priority over clips on layer 0.
            animation["Play_btn"].layer = 1;
        }
        if (transform.name == "Music_Btn")
        {
            // Child 1 is shown while music is off, so it marks the muted state; the same line runs
            // again after each toggle.
            transform.GetChild(1).gameObject.SetActiveRecursively(!DataManage.isMusic);
        }
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        string currentClick = UICamera.lastHit.transform.name;
        if (currentClick == "Play_Btn")
        {
            GameObject languageObj = GameObject.Find("LanguageChange");
            Destroy(languageObj);
            Instantiate(loading, loading.transform.position, loading.transform.rotation);
            GameObject scoreObj = GameObject.Find("Score");
            GameObject shop = GameObject.Find("Shop");
            // Score and Shop survive the scene load; PayMoney_Btn later finds Score by name.
            DontDestroyOnLoad(scoreObj);
            DontDestroyOnLoad(shop);
            Application.LoadLevelAsync("Level_Select");
        }
        else if (currentClick == "Setting_Btn")
        {
            animation.Play("Setting_btn");
            if (!isSetting)
            {
                isSetting = true;
                Music_btn.animation.Play("Setting_Music_btn_1");
                Help_btn.animation.Play("Setting_Help_btn_1");
            }
            else
            {
                isSetting = false;
                Music_btn.animation.Play("Setting_Music_btn_2");
                Help_btn.animation.Play("Setting_Help_btn_2");
            }
        }
        else if (currentClick == "Music_Btn")
        {
            if (DataManage.isMusic)
            {
                if (musicBK)
                {
                    musicBK.Pause();
                }
                DataManage.isMusic = false;
            }
            else
            {
                if (musicBK)
                {
                    musicBK.Play();
                    
                }
                DataManage.isMusic = true;
            }
            transform.GetChild(1).gameObject.SetActiveRecursively(!DataManage.isMusic);
        }
        else if (currentClick == "Help_Btn")
        {
            Application.OpenURL("http://www.gamestudio.example");
        }
    }
}
