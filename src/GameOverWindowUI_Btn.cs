/*
 * Handles the end-of-level window buttons, telling them apart by the name of the object UICamera
 * last hit. Menu returns to the current chapter's LevelPlay_ scene, found by matching the scene
 * against "Level{i}_{j}" names. Replay reloads the scene, and Next advances within the chapter.
 * Entering each of a chapter's last four levels is gated: three need a star total from the
 * parent's JudeStars or a saved unlock flag, and the fourth needs a purchased flag. Finishing the
 * last level goes to Level_Select.
 */
using UnityEngine;

public class GameOverWindowUI_Btn : MonoBehaviour {
	
	private JudeStars JudeStars;
	
	public GameObject paymoneywindow_level16;
	public GameObject needstarsopennextlevel_30;
	public GameObject needstarsopennextlevel_35;
	public GameObject needstarsopennextlevel_40;
	
	private MusicManager MusicManager;
	
	public GameObject loading;

	void Start () {
		// JudeStars must sit on the parent object; its starscount is the total that NextLevel
		// compares against the gates.
		JudeStars = transform.parent.GetComponent<JudeStars>();
		MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void OnClick()
	{
		MusicManager.PlayMusicBK();
		
		// All these buttons share this handler, so the name of the hit object picks the action.
		string name = UICamera.lastHit.transform.name;
		
		
		if(name=="Menu_Btn")
		{
			Instantiate(loading,loading.transform.position,loading.transform.rotation);
			
			// There is no break, so the scan goes on after a match; only one name can equal the
			// scene, so at most one load starts here.
			for(int i = 1 ; i <= DataManage.biglevelcount ; i++)
			{
				for(int j = 1 ; j <= DataManage.smalllevelcount ; j++)
				{
					if(Application.loadedLevelName == "Level"+i+"_"+j){
						Application.LoadLevelAsync("LevelPlay_"+i);
					}
				}
			}
			// These scene names are matched apart from the grid loop and lead back to chapter 6 or
			// chapter 1.
			string temp = Application.loadedLevelName;//buwant to use for,and then use switch to choose
			if(temp == "Level6_17"){
				Application.LoadLevelAsync("LevelPlay_6");
			}
			if(temp == "Level1_17" || temp == "Level1_18" || temp == "Level1_19" || temp == "Level1_20"){
				Application.LoadLevelAsync("LevelPlay_1");
			}
		}
		else if(name=="Replay_Btn")
		{
			Application.LoadLevelAsync(Application.loadedLevelName);
		}
		else if (name == "Next_Btn")
		{
			NextLevel();
		}
	}
	
	private void NextLevel()
	{
		//获取大关
		string temp = Application.loadedLevelName;
		if(temp == "Level6_17"){
			Instantiate(loading,loading.transform.position,loading.transform.rotation);
			Application.LoadLevelAsync("LevelPlay_6");
		}
		if(temp == "Level1_17" || temp == "Level1_18" || temp == "Level1_19" || temp == "Level1_20"){
			Instantiate(loading,loading.transform.position,loading.transform.rotation);
			Application.LoadLevelAsync("LevelPlay_1");
		}
		
		for(int i = 1 ; i <= DataManage.biglevelcount ; i++)
		{
			for(int j = 1 ; j <= DataManage.smalllevelcount ; j++)
			{
				if(Application.loadedLevelName == "Level"+i+"_"+j)
				{
					// Example with smalllevelcount 16: j = 12 needs 30 stars or locks[12] to load
					// Level{i}_13; j = 15 needs locks[15]; j = 16 returns to Level_Select.
					bool[] locks = PlayerPrefsX.GetBoolArray("RecordLock_Level" + i);
					
					
					// This step is not gated, so it shows loading and loads j + 1; the break
					// leaves only the inner loop.
					if(j < (DataManage.smalllevelcount-4) ){
						Instantiate(loading,loading.transform.position,loading.transform.rotation);
						Application.LoadLevelAsync("Level" + i + "_" + (j + 1) );
						break;//缩减代码
                    }else if(j == (DataManage.smalllevelcount-4)){
						
						if(this.JudeStars.starscount >= 30 || locks[12]){
							Application.LoadLevelAsync("Level" + i + "_" + (j + 1) );
						}else{
							Debug.Log("To level_13 Stars is not enough");
							Instantiate(needstarsopennextlevel_30,needstarsopennextlevel_30.transform.position,needstarsopennextlevel_30.transform.rotation);
						}
						break;//缩减代码
						
					}else if(j == (DataManage.smalllevelcount-3)){
						
						if(this.JudeStars.starscount >= 35 || locks[13]){
							Application.LoadLevelAsync("Level" + i + "_" + (j + 1) );
						}else{
							Debug.Log("To level_14 Stars is not enough");
							Instantiate(needstarsopennextlevel_35,needstarsopennextlevel_35.transform.position,needstarsopennextlevel_35.transform.rotation);
						}
						break;//缩减代码
						
					}else if(j == (DataManage.smalllevelcount-2)){
						
						if(this.JudeStars.starscount >= 40 || locks[14]){
							Application.LoadLevelAsync("Level" + i + "_" + (j + 1) );
						}else{
							Debug.Log("To level_15 Stars is not enough");
							Instantiate(needstarsopennextlevel_40,needstarsopennextlevel_40.transform.position,needstarsopennextlevel_40.transform.rotation);
						}
						break;//缩减代码
						
					}else if(j == (DataManage.smalllevelcount-1)){
						
						if(locks[15]){
							Application.LoadLevelAsync("Level" + i + "_" + (j + 1) );
						}else{
							// Without the saved flag, the pay window appears and no scene loads.
							Instantiate(paymoneywindow_level16,paymoneywindow_level16.transform.position,paymoneywindow_level16.transform.rotation);
							Debug.Log("Not pay money buy this level!");
						}
						break;//缩减代码
						
					}else if(j == DataManage.smalllevelcount){
						Instantiate(loading,loading.transform.position,loading.transform.rotation);
						
						// Stores the chapter's LevelPlay_ scene in the shared static before
						// leaving.
						Back_Btn.loadedLevelName = "LevelPlay_"+i;
						Application.LoadLevelAsync("Level_Select");
					}
				}
			}
		}
	}
}
