using UnityEngine;

public class LanguageBtn : MonoBehaviour {
	public GameObject LanBtn;
	
	public GameObject LanguageAll;
	
	// Use this for initialization
	void Start () {
		string tmp = PlayerPrefs.GetString("LanguageName");
		UISlicedSprite LanBtnBK = LanBtn.gameObject.GetComponent<UISlicedSprite>();
		
		// Any saved value other than "Chinese", including none, shows the "English" sprite, as MyLanguage does.
		if(tmp != "Chinese")
			LanBtnBK.spriteName = "English";	
		else
			LanBtnBK.spriteName = "China";
	}
	
	void OnClick(){
		LanguageAll.transform.position = new Vector3(0, 0, 0);
	}
	
	
}
