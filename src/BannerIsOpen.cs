/*
 * Copies the saved language name into a private field at Start; the update-state enum and its
 * field are only declared here.
 */
using UnityEngine;

public class BannerIsOpen : MonoBehaviour {

	private LiMeiWall LiMeiOpen;
	

	//语言
	private string FrontLanguage;
	//更新状态
	public enum UpdateState
	{
		NotUpdate,
		IsUpdate,
			
	}
	//初始化状态
	public UpdateState m_IsUpdate = UpdateState.NotUpdate;//是否更新过
	
	void Awake () 
	{

	}
	
	
	void Start ()
	{
		string LanguageVer = PlayerPrefs.GetString("LanguageName");
		FrontLanguage = LanguageVer;
	}
	void Update () 
	{

	}

	
}
