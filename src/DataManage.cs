/*
 * Prepares persistent game data and background music when a scene starts. Awake spawns a copy of
 * the musicBK prefab unless an object named musicBK(Clone), the name Unity gives such copies,
 * already exists. Start sizes the work arrays to smalllevelcount, then InitialData writes default
 * PlayerPrefs entries only for keys that are missing, so saved progress is kept. DeleData removes
 * the per-level, course, story and pay records so the next InitialData recreates them.
 */
using UnityEngine;
/// <summary>
/// 用于数据的初始化
/// </summary>
public class DataManage : MonoBehaviour {
	
	public AudioSource musicBK;
	
	/// <summary>
	/// Number of big levels; InitialData writes star and lock records for levels 1 to this count.
	/// </summary>
	public static int biglevelcount = 6;
	
	/// <summary>
	/// Small levels per big level, and the length of every star and lock array.
	/// </summary>
	public static int smalllevelcount = 16;
	
	// 音乐是否播放的标志值
	public static bool isMusic = true;
	
	private int[] starrecord;
	
	private bool[] lockrecord;
	
	// Use this for initialization
	void Awake () {
		
		 if (!GameObject.Find("musicBK(Clone)")){
			
		        Instantiate(musicBK,musicBK.transform.position,musicBK.transform.rotation);
		
		}
			
		
	}
	/// <summary>
	/// The arrays must exist before InitialData, which fills and saves them.
	/// </summary>
	void Start () {
		
		starrecord = new int[smalllevelcount];
	 
		lockrecord = new bool[smalllevelcount];
		InitialData();

	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// 初始化数据的方法
	/// </summary>
	void InitialData(){
		
		
		// 初始化付费解锁的关卡
		if (!PlayerPrefs.HasKey("PayMoneyOpenBigLevel")){
			// 创建相关关卡解锁情况
			bool[] payopenbiglevelrecord = new bool[10];
			for (int i = 0;i<10;i++)
			{
				payopenbiglevelrecord[i] = false;
				
			}
		
			PlayerPrefsX.SetBoolArray("PayMoneyOpenBigLevel",payopenbiglevelrecord);
		}
		
		// The whole per-level block runs only while RecordStar_Level1 is missing, as on a first
		// launch or after DeleData; inside it, each level's star and lock keys are still checked
		// one by one.
		if (!PlayerPrefs.HasKey("RecordStar_Level1"))
		{
	
				
				for (int i = 1;i<=biglevelcount;i++){
					
				   		if (!PlayerPrefs.HasKey("RecordStar_Level"+i)){
				
				for (int j = 0;j<smalllevelcount;j++)
				{
			
				 starrecord[j] = 0;
				}
				
				
		    	// The same starrecord buffer is refilled with zeros for each level before it is
		    	// saved.
		    	PlayerPrefsX.SetIntArray("RecordStar_Level"+i,starrecord);
				
				}
				
				
				if (!PlayerPrefs.HasKey("RecordLock_Level"+i)){
				
				 for(int j = 0;j<smalllevelcount;j++){
					 
					 // Only the first small level starts unlocked: a fresh RecordLock_Level3, for
					 // example, is true followed by fifteen false.
					 if (j==0){
						 lockrecord[j] = true;
						 
					 }
					 else{
						 lockrecord[j] = false;
					 }
					 
					 
				 }
				
				 PlayerPrefsX.SetBoolArray("RecordLock_Level"+i,lockrecord);
					
				}
				
				
			  }
				
				
				
				
			                
			
		}
		 
		 if (!PlayerPrefs.HasKey("SpecialLevel")){
			 
			 PlayerPrefs.SetInt("SpecialLevel",0);
			 
		 }
		 
		 if (!PlayerPrefs.HasKey("SpecialLevelStar")){
			 
			 PlayerPrefs.SetInt("SpecialLevelStar",0);
			 
		 }
		
		// 初始化特殊关卡的解锁记录
		if (!PlayerPrefs.HasKey("SpecialLevel_1")){
			// 创建相关关卡解锁情况
			bool[] paybiglevelrecord = new bool[4];
			
			
			// New bool and int arrays start all false and all zero, so these defaults need no fill
			// loop.
			PlayerPrefsX.SetBoolArray("SpecialLevel_1",paybiglevelrecord);
		}
		
		// 与上面的相对应
		if (!PlayerPrefs.HasKey("SpecialLevelStar_1")){
			// 创建相关关卡星级记录
			int[] paybiglevelstarrecord = new int[4];
			
			PlayerPrefsX.SetIntArray("SpecialLevelStar_1",paybiglevelstarrecord);
		}
		
		
		if (!PlayerPrefs.HasKey("PlayStory")){
			
			bool[] PlayStoryArray = new bool[3];
			PlayerPrefsX.SetBoolArray("PlayStory",PlayStoryArray);
			
		}
		
		if (!PlayerPrefs.HasKey("CourseRecord")){
					
					bool[] coursearray = new bool[5];
					PlayerPrefsX.SetBoolArray("CourseRecord",coursearray);
					
		}
		
	}
	
	/// <summary>
	/// Leaves SpecialLevel, SpecialLevelStar and the SpecialLevel_1 arrays in place; deleting
	/// RecordStar_Level1 is what lets InitialData rebuild every level's records.
	/// </summary>
	void DeleData(){
		
		
		PlayerPrefs.DeleteKey("CourseRecord");

		PlayerPrefs.DeleteKey("PayMoneyOpenBigLevel");
		
		PlayerPrefs.DeleteKey("PlayStory");
		 
		PlayerPrefs.DeleteKey("RecordStar_Level1");
		
		PlayerPrefs.DeleteKey("RecordLock_Level1");
		
		PlayerPrefs.DeleteKey("RecordStar_Level2");
		
		PlayerPrefs.DeleteKey("RecordLock_Level2");
		
		PlayerPrefs.DeleteKey("RecordStar_Level3");
		
		PlayerPrefs.DeleteKey("RecordLock_Level3");
		
		PlayerPrefs.DeleteKey("RecordStar_Level4");
		
		PlayerPrefs.DeleteKey("RecordLock_Level4");
		
		PlayerPrefs.DeleteKey("RecordStar_Level5");
		
		PlayerPrefs.DeleteKey("RecordLock_Level5");
		
		PlayerPrefs.DeleteKey("RecordStar_Level6");
		
		PlayerPrefs.DeleteKey("RecordLock_Level6");
		
		
		
		
		
	}
	
}
