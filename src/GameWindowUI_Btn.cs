/*
 * Runs the in-level pause menu; one script serves several buttons, each acting on the name of the
 * object UICamera last hit. Pause toggles isPlay. Pausing plays the Menu, Music and Replay button
 * animations, disables BaoZiMoveCollider, swaps the button's two children and calls
 * EventManager.CancelEvent. Resuming stops the animations, resets the buttons to fixed positions
 * and reverses the rest with AddEvent. Music flips the shared DataManage.isMusic flag, Menu
 * returns to the chapter's LevelPlay_ scene and Replay reloads the scene.
 */
using UnityEngine;

public class GameWindowUI_Btn : MonoBehaviour {

	private GameObject Menu_btn;
	private GameObject Music_btn;
	private GameObject Replay_btn;
	private EventManager EventManager;
	private GameObject BaoZiMoveCollider;
	private AudioSource musicBK;

	private GameObject musicbk;
	
	public GameObject loading;
	
	public bool isPlay=true;

	// Use this for initialization
	void Start () {
		
		if(gameObject.name == "Music_btn")
		{
			// Only the Music button looks up the background music. If it is absent, musicBK stays
			// null and the toggle only flips the flag.
			musicbk = GameObject.Find("musicBK(Clone)");
			if(musicbk){
				musicBK = musicbk.GetComponent<AudioSource>();
			}
		}


		Menu_btn = GameObject.FindGameObjectWithTag("menu_btn");
		Music_btn = GameObject.FindGameObjectWithTag("music_btn");
		Replay_btn = GameObject.FindWithTag("replay_btn");
		BaoZiMoveCollider = GameObject.Find("BaoZiMoveCollider");
		EventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		
		//暂停动画播放后继续播放，不改变任何内容
		Menu_btn.animation["Pause_btn"].layer = 1;
		Music_btn.animation["Pause_btn"].layer = 1;
		Replay_btn.animation["Pause_btn"].layer = 1;
		
		if(gameObject.tag == "pause_btn"){
			transform.GetChild(1).gameObject.active = false;
		}
		
		if(transform.name == "Music_btn")
		{
			// Child 1 is shown while music is off, and the toggle below keeps it in step.
			transform.GetChild(1).gameObject.SetActiveRecursively(!DataManage.isMusic);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private void OnClick()
	{
		string name = UICamera.lastHit.transform.name;
		
		if(name=="Pause_btn")
		{
			if(isPlay){
				
				isPlay=false;
				
				Menu_btn.animation.Play("Menu_btn");
				Music_btn.animation.Play("Music_btn");
				Replay_btn.animation.Play("Replay_btn");
				
				BaoZiMoveCollider.active=false;
				transform.GetChild(0).gameObject.active=false;
				transform.GetChild(1).gameObject.active=true;
				
				EventManager.CancelEvent();
			}else{
					isPlay=true;
					
					Menu_btn.animation.Stop("Menu_btn");
					Music_btn.animation.Stop("Music_btn");
					Replay_btn.animation.Stop("Replay_btn");
					
					//按钮展开后关闭动画，并定位开始位置
					Menu_btn.transform.position = new Vector3(-495.3842f,1000,700);
					Music_btn.transform.position = new Vector3(1000,-380.41f,700);
					Replay_btn.transform.position = new Vector3(841f,573.4453f,700);
					
					BaoZiMoveCollider.active=true;
					transform.GetChild(0).gameObject.active=true;
					transform.GetChild(1).gameObject.active=false;
					
					EventManager.AddEvent();
			}
		}
		else if(name=="Menu_btn")
		{
			Instantiate(loading,loading.transform.position,loading.transform.rotation);
			
			for(int i = 1 ; i <= DataManage.biglevelcount ; i++)
			{
				for(int j = 1 ; j <= DataManage.smalllevelcount ; j++)
				{
					if(Application.loadedLevelName == "Level"+i+"_"+j){
						Application.LoadLevelAsync("LevelPlay_"+i);
						// The break leaves only the inner loop; the outer loop keeps scanning the
						// other chapters.
						break;
					}
				}
			}
			
			string temp = Application.loadedLevelName;//buwant to use for,and then use switch to choose
			if(temp == "Level6_17"){
				Application.LoadLevelAsync("LevelPlay_6");
			}else if(temp == "Level1_17" || temp == "Level1_18" || temp == "Level1_19" || temp == "Level1_20"){
				Application.LoadLevelAsync("LevelPlay_1");
			}
			
		}
		else if(name=="Music_btn")
		{
			if(DataManage.isMusic){
				if(musicBK)
				{
					musicBK.Pause();
				}
				DataManage.isMusic=false;
			}else{
				if(musicBK)
				{
					musicBK.Play();
				}
				DataManage.isMusic=true;
			}
			transform.GetChild(1).gameObject.SetActiveRecursively(!DataManage.isMusic);
		}
		else if(name=="Replay_btn")
		{
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
	}
}
