/*
 * Keeps the chosen language and the main-screen title in step. With no saved language, Start
 * brings the picker panel to z 0. Otherwise it moves the panel to z -1000 and applies the saved
 * choice. Each language button shares one click handler, which takes the language from the clicked
 * object's own name, saves it under "LanguageName" and sets the button sprite and title child to
 * match.
 */
using UnityEngine;

public class ChangeLanguage : MonoBehaviour {
	//语言选择的界面
	public GameObject Language;
	
	//语言按钮
	public GameObject LanBtn;
	
	//主界面标题
	public GameObject Title;
	
	//界面
	public GameObject Loading;		//loading界面
	public GameObject BuySuccess;	//购买成功界面
	public GameObject BuyFail;		//购买失败界面
	public GameObject ScoreFail;	//评论界面
	public GameObject Need30;		//需要30颗星星界面
	public GameObject Need35;		//需要35颗星星界面
	public GameObject Need40;		//需要40颗星星界面
	public GameObject OpenBig;		//开特殊大关界面
	
	
	//改变语言按钮得纹理
	private UISlicedSprite LanBtnBK;
	
	/// <summary>
	/// Runs before Start, so the sprite is cached by the time Start or OnClick uses it.
	/// </summary>
	void Awake(){
		LanBtnBK = LanBtn.gameObject.GetComponent<UISlicedSprite>();
	}
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("LanguageName")){
			Language.transform.position = new Vector3(0, 0, 0);
		}
		else{
			Language.transform.position = new Vector3(0, 0, -1000);
			
			if(PlayerPrefs.GetString("LanguageName") == "Chinese"){
				LanBtnBK.spriteName = "China";
				// Child 0 is shown for "Chinese" and child 1 for any other saved value; OnClick
				// keeps the same pairing.
				Title.transform.GetChild(1).gameObject.SetActive(false);
				Title.transform.GetChild(0).gameObject.SetActive(true);
			}
			else{
				LanBtnBK.spriteName = "English";
				Title.transform.GetChild(1).gameObject.SetActive(true);
				Title.transform.GetChild(0).gameObject.SetActive(false);				
			}
		}
		
		
	}

	// Update is called once per frame
	void Update () {
		
		
		
	}
	
	void OnClick(){
		
		if(name == "Chinese"){
			print("China");
			LanBtnBK.spriteName = "China";
			PlayerPrefs.SetString("LanguageName", "Chinese");	
			
			Title.transform.GetChild(1).gameObject.SetActive(false);
			Title.transform.GetChild(0).gameObject.SetActive(true);
		}
		else if(name == "English"){
			print("English");
			LanBtnBK.spriteName = "English";	
			PlayerPrefs.SetString("LanguageName", "English");
			
			Title.transform.GetChild(1).gameObject.SetActive(true);
			Title.transform.GetChild(0).gameObject.SetActive(false);
		}
		
		// Reached for any object name, so a click hides the picker even when the name matches
		// neither language and nothing is saved.
		Language.transform.position = new Vector3(0, 0, -1000);
		
		
	}
}
