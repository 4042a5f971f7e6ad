/*
 * Records purchased levels in PlayerPrefs and hides the matching lock objects in the open scene.
 * PayMoneyBuyLevel works out the big-level number from the loaded scene name. It then sets a flag
 * in that level's bool array and saves to a key chosen by big level and small-level name.
 * PayMoneyBuyBigLevel does the same for big levels, using one shared array.
 */
using UnityEngine;

public class AppStore : MonoBehaviour {

	//购买关卡
	public void PayMoneyBuyLevel(string smalllevelname)
	{
		// Big levels are numbered from 1, so i runs 1..biglevelcount; the first scene name that
		// matches picks the level.
		for(int i = 1 ; i <= DataManage.biglevelcount; i++)
		{
			if(Application.loadedLevelName == "LevelPlay_"+ i || Application.loadedLevelName == "Level"+ i +"_15")
			{
				// Expects the stored array to already hold at least 16 entries, because
				// GetBoolArray returns an empty array when the key is absent.
				bool[] arr = PlayerPrefsX.GetBoolArray("RecordLock_Level" + i);
				if(smalllevelname == "13" )
				{
					// The small-level name minus one gives the index, so "13" sets arr[12].
					arr[12] = true;
					GameObject go = GameObject.Find("lock13");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "14")
				{
					arr[13] = true;
					GameObject go = GameObject.Find("lock14");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "15")
				{
					arr[14] = true;
					GameObject go = GameObject.Find("lock15");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "16")
				{
					arr[15] = true;
					GameObject go = GameObject.Find("lock16");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "17")
				{
					// Names 17 to 20 only hide their lock here; their flags are saved separately
					// below.
					GameObject go = GameObject.Find("lock17");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "18")
				{
					GameObject go = GameObject.Find("lock18");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "19")
				{
					GameObject go = GameObject.Find("lock19");
					if(go)
						go.SetActive(false);
				}
				else if(smalllevelname == "20")
				{
					GameObject go = GameObject.Find("lock20");
					if(go)
						go.SetActive(false);
				}
				// In big level 6, "17" is recorded as the SpecialLevel int; any other name saves
				// the level's lock array.
				if(i == 6){
					
					if(smalllevelname == "17")
					{
						PlayerPrefs.SetInt("SpecialLevel" , 1);
					}
					else
					{
						PlayerPrefsX.SetBoolArray("RecordLock_Level" + i , arr);
					}
				}
				else if(i == 1)
				{
					// In big level 1, names 17 to 20 go to SpecialLevel_1 at indexes 0 to 3, for
					// example "19" sets arr1[2].
					bool[] arr1 = PlayerPrefsX.GetBoolArray("SpecialLevel_1");
					if(smalllevelname == "17")
					{
						arr1[0] = true;
						PlayerPrefsX.SetBoolArray("SpecialLevel_1" , arr1);
					}
					else if(smalllevelname == "18")
					{
						arr1[1] = true;
						PlayerPrefsX.SetBoolArray("SpecialLevel_1" , arr1);
					}
					else if(smalllevelname == "19")
					{
						arr1[2] = true;
						PlayerPrefsX.SetBoolArray("SpecialLevel_1" , arr1);
					}
					else if(smalllevelname == "20")
					{
						arr1[3] = true;
						PlayerPrefsX.SetBoolArray("SpecialLevel_1" , arr1);
					}
					else
					{
						PlayerPrefsX.SetBoolArray("RecordLock_Level" + i , arr);
					}
				}else{
					PlayerPrefsX.SetBoolArray("RecordLock_Level" + i , arr);
				}

				// Stops after the first matching level, so only one record is written.
				break;
			}
		}
	}

	//购买大关卡
	public void PayMoneyBuyBigLevel(string biglevelname)
	{

		// Big level "2" maps to index 0, so "6" maps to 4; the array must already hold five
		// entries.
		bool[] arr = PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel");
		if(biglevelname == "2" )
		{
			arr[0] = true;
			GameObject go = GameObject.Find("lock_big2");
			if(go)
				go.SetActive(false);
		}
		else if(biglevelname == "3")
		{
			arr[1] = true;
			GameObject go = GameObject.Find("lock_big3");
			if(go)
				go.SetActive(false);
		}
		else if(biglevelname == "4")
		{
			arr[2] = true;
			GameObject go = GameObject.Find("lock_big4");
			if(go)
				go.SetActive(false);
		}
		else if(biglevelname == "5")
		{
			arr[3] = true;
			GameObject go = GameObject.Find("lock_big5");
			if(go)
				go.SetActive(false);
		}
		else if(biglevelname == "6")
		{
			arr[4] = true;
			GameObject go = GameObject.Find("lock_big6");
			if(go)
				go.SetActive(false);
		}
		// Saved even when the name matched nothing, which writes the array back unchanged.
		PlayerPrefsX.SetBoolArray("PayMoneyOpenBigLevel" ,arr);
	}
}
