/*
 * Shows each tutorial scene's dialogs only on its first visit. Start reads the CourseRecord bool
 * array, and if the current scene's flag is still false it sets it, saves the array and starts
 * spawning that scene's dialog prefab repeatedly; a left mouse click in Update cancels the repeat
 * for the scene in play. The flag is saved before any dialog appears, so reloading the scene does
 * not show the tutorial again.
 */
using UnityEngine;

public class InstateCourse : MonoBehaviour {
	
	public GameObject dialog1;
	
	public GameObject dialog2;
	
	public GameObject dialog3;
	
	public GameObject dialog4;

	public GameObject dialog5;
	
	// Use this for initialization
	void Start () {
			// Expects CourseRecord to hold at least five entries, as DataManage creates it with
			// five false values.
			bool[] p = PlayerPrefsX.GetBoolArray("CourseRecord");

			   // Each scene owns one index: Level1_1 is 0, Level1_5 is 1, Level3_3 is 2, Level5_3
			   // is 3 and Level5_4 is 4.
			   if (Application.loadedLevelName == "Level1_1" && p[0]==false){
			   
			   // 已经看过新手教程
				     p[0] = true;
					 // First dialog after 0.5 seconds, then another every 4 seconds until a click;
					 // a click before 0.5 seconds means none appears.
					 InvokeRepeating("InstateDialog1",0.5f,4);
		   }
			   
			    else if(Application.loadedLevelName == "Level1_5"&& p[1]==false){
					
					p[1] = true;
			
					InvokeRepeating("InstateDialog2",0.5f,4);
					
		   }
			   
			   else if (Application.loadedLevelName == "Level3_3"&& p[2]==false){
				   p[2] = true;
				   InvokeRepeating("InstateDialog3",0.5f,4);
				   
			   }
			   
			   
			   else if (Application.loadedLevelName == "Level5_3" && p[3]==false){
				    p[3] = true;
				   
				   // This scene repeats every 2.5 seconds, and Level5_4 every 3.
				   InvokeRepeating("InstateDialog4",0.5f,2.5f);
				   
			   }
			   
			   
			   
			   else if (Application.loadedLevelName == "Level5_4" && p[4]==false){
				   p[4] = true;
				   InvokeRepeating("InstateDialog5",0.5f,3);
				   
			   }
			   
        // Written back even when no flag changed, storing the same values again.
        PlayerPrefsX.SetBoolArray("CourseRecord",p);
	}
	
	// 取消对话
	
	// Update is called once per frame
	void Update () {
		 // Cancelling an invoke that is not scheduled does nothing, so clicks on later visits or
		 // after the first cancel have no effect.
		 if (Input.GetMouseButtonDown(0))
				{
					
					     if(Application.loadedLevelName == "Level1_1"){
						     CancelInvoke("InstateDialog1");
					     }
					     else   if(Application.loadedLevelName == "Level1_5"){
						             CancelInvoke("InstateDialog2");
					     }
					     else   if (Application.loadedLevelName == "Level3_3"){
						             CancelInvoke("InstateDialog3");
					     }
					     else   if (Application.loadedLevelName == "Level5_3"){
						             CancelInvoke("InstateDialog4");
					     }
					     else   if (Application.loadedLevelName == "Level5_4"){
						             CancelInvoke("InstateDialog5");
					     }
				}
	}
	/// <summary>
	/// Each InstateDialog method spawns its prefab at the prefab's own position and rotation, so
	/// repeated copies appear in the same place.
	/// </summary>
	void InstateDialog1(){
		
		         Instantiate(dialog1,dialog1.transform.position,dialog1.transform.rotation);
		
	}
	
	void InstateDialog2(){
				
				Instantiate(dialog2,dialog2.transform.position,dialog2.transform.rotation);
				
			}
	
	void InstateDialog3(){
		
				Instantiate(dialog3,dialog3.transform.position,dialog3.transform.rotation);
		
	}
	
	void InstateDialog4(){
				
				Instantiate(dialog4,dialog4.transform.position,dialog4.transform.rotation);
				
			}
	void InstateDialog5(){
					
					Instantiate(dialog5,dialog5.transform.position,dialog5.transform.rotation);
					
				}
}
