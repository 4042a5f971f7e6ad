using UnityEngine;

public class LanguageBtn : MonoBehaviour {
	public GameObject LanBtn;
	
	public GameObject LanguageAll;
	
	// Use this for initialization
	void Start () {
		string tmp = PlayerPrefs.GetString("LanguageName");
		UISlicedSprite LanBtnBK = LanBtn.gameObject.GetComponent<UISlicedSprite>();
		
		// Any saved value other than "English", including none, shows the "China" sprite.
		if(tmp == "English")
			LanBtnBK.spriteName = "English";	
		else
			LanBtnBK.spriteName = "China";
	}
	
	void OnClick(){
		LanguageAll.transform.position = new Vector3(0, 0, 0);
	}
	
	
}
