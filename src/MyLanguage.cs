/*
 * Shows one language's variant of this object's children. Children named CN, CN_Need and CN_Open
 * are enabled for a saved "Chinese", and the EN ones for any other value, including no saved
 * value, where GetString returns an empty string. Children with other names are left as they are.
 * Start applies the saved choice once, and Update reapplies it only when m_IsUpdate is IsUpdate,
 * the scene is "Level_Play" and the saved value differs from the last one applied.
 */
using UnityEngine; 

public class MyLanguage : MonoBehaviour {
	
	/// <summary>
	/// The last language value applied; Update compares against it so children are toggled only on
	/// a change.
	/// </summary>
	private string FrontLanguage;
	public enum UpdateState
    {
        NotUpdate = 0,
        IsUpdate = 1,
    }
	/// <summary>
	/// Defaults to NotUpdate, so Update does nothing unless this value is changed, for example in
	/// the Inspector.
	/// </summary>
	public UpdateState m_IsUpdate = UpdateState.NotUpdate;

	// Use this for initialization
	void Start () {
		string Language = PlayerPrefs.GetString("LanguageName");
		FrontLanguage = Language;
		if(Language == "Chinese"){
			// Only direct children are checked; deeper descendants with these names are not
			// touched.
			for(int i = 0; i < transform.GetChildCount(); i++){
				if(transform.GetChild(i).gameObject.name == "CN_Need" || transform.GetChild(i).gameObject.name == "CN_Open"){
					transform.GetChild(i).gameObject.SetActive(true);
				}
				else if(transform.GetChild(i).gameObject.name == "EN_Need" || transform.GetChild(i).gameObject.name == "EN_Open"){
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if(transform.GetChild(i).gameObject.name == "CN"){
					transform.GetChild(i).gameObject.SetActive(true);
				}
				else if(transform.GetChild(i).gameObject.name == "EN"){
					transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
		else{
			for(int i = 0; i < transform.GetChildCount(); i++){
				if(transform.GetChild(i).gameObject.name == "CN_Need" || transform.GetChild(i).gameObject.name == "CN_Open"){
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if(transform.GetChild(i).gameObject.name == "EN_Need" || transform.GetChild(i).gameObject.name == "EN_Open"){
					transform.GetChild(i).gameObject.SetActive(true);
				}
				else if(transform.GetChild(i).gameObject.name == "CN"){
					transform.GetChild(i).gameObject.SetActive(false);
				}
				else if(transform.GetChild(i).gameObject.name == "EN"){
					transform.GetChild(i).gameObject.SetActive(true);
				}
			}
		}
		
	}
	
	void Update () {
		if(m_IsUpdate == UpdateState.IsUpdate && Application.loadedLevelName == "Level_Play"){
			string Language = PlayerPrefs.GetString("LanguageName");
			// For example, if Start applied "Chinese" and "English" is then saved, the next frame
			// sees the difference, stores "English" and switches to the EN children. Later frames
			// then skip the loop.
			if(FrontLanguage != Language){
				FrontLanguage = Language;
				if(Language == "Chinese"){
					for(int i = 0; i < transform.GetChildCount(); i++){
						if(transform.GetChild(i).gameObject.name == "CN_Need" || transform.GetChild(i).gameObject.name == "CN_Open"){
							transform.GetChild(i).gameObject.SetActive(true);
						}
						else if(transform.GetChild(i).gameObject.name == "EN_Need" || transform.GetChild(i).gameObject.name == "EN_Open"){
							transform.GetChild(i).gameObject.SetActive(false);
						}
						else if(transform.GetChild(i).gameObject.name == "CN"){
							transform.GetChild(i).gameObject.SetActive(true);
						}
						else if(transform.GetChild(i).gameObject.name == "EN"){
							transform.GetChild(i).gameObject.SetActive(false);
						}
					}
				}
				else{
					for(int i = 0; i < transform.GetChildCount(); i++){
						if(transform.GetChild(i).gameObject.name == "CN_Need" || transform.GetChild(i).gameObject.name == "CN_Open"){
							transform.GetChild(i).gameObject.SetActive(false);
						}
						else if(transform.GetChild(i).gameObject.name == "EN_Need" || transform.GetChild(i).gameObject.name == "EN_Open"){
							transform.GetChild(i).gameObject.SetActive(true);
						}
						else if(transform.GetChild(i).gameObject.name == "CN"){
							transform.GetChild(i).gameObject.SetActive(false);
						}
						else if(transform.GetChild(i).gameObject.name == "EN"){
							transform.GetChild(i).gameObject.SetActive(true);
						}
					}
				}
			}
		}
	}

}
