/*
 * Lays out a chapter's map screen from saved progress. The chapter number i comes from the scene
 * name "LevelPlay_i". Its saved star counts drive the star animations and are summed, and that sum
 * can open stage entries 12 to 14 before the saved unlock flags hide lock objects. InitStarts must
 * run before InitLocks, because the threshold check reads the total it builds.
 */
using UnityEngine;

public class Initial : MonoBehaviour {
	//总得星星数
	private int totalstars;
	
	//星星出现记录数组
	private int[] starrecord;
	
	//小关出现记录
	private bool[] lockrecord;

	//被锁住的星星保存
	private GameObject[] stars;
	//被锁住的大关保存
	private GameObject[] locks;
	
	//开门の中的动画组件
	private exSpriteAnimation ex;
	
	void Start(){
		
		// These placeholders stay all zero or false if the scene name matches no chapter, so no
		// star animation plays and no lock is hidden.
		starrecord = new int[DataManage.smalllevelcount];
		
		lockrecord = new bool[DataManage.smalllevelcount];
		
		//星星集合
		stars = GameObject.FindGameObjectsWithTag("star");
		
		//封印集合
		locks = GameObject.FindGameObjectsWithTag("lock");
		
		InitStarts();
		
		InitLocks();
		
	}
	
	
	void Update(){
		
	}
	
	void InitStarts(){
		int NowLevel = 0;
		for(int i = 1;i <= DataManage.biglevelcount; ++i ){
			if(Application.loadedLevelName == "LevelPlay_" + i)
			{
				//获取数组
				string str = "RecordStar_Level" + i;
				
				// The loop below indexes this up to smalllevelcount, so the saved array is
				// expected to hold at least that many entries.
				starrecord = PlayerPrefsX.GetIntArray(str);
				
				//记录总星数，用来开门
				for(int n = 0; n < DataManage.smalllevelcount;n ++){
					totalstars += starrecord[n];	
				}
				
				NowLevel = i;
				
				break;		
					
			}	
			
		}
		//因为出现顺序问题，所以按数组从小到大排一次序
		for(int s = 0; s < stars.Length; ++s){
			// Swaps the object named star(s+1) into slot s, so after the pass slot 0 holds star1,
			// slot 16 holds star17, and so on.
			for(int d = 0; d < stars.Length; ++d){
				if(stars[d].name == "star" + (s + 1))
				{
					GameObject tmp = stars[s];
					stars[s] = stars[d];
					stars[d] = tmp;
						
					break;	
				}	
			}	
		}
		
		//如果玩过小关出现星星
		for(int q = 0; q < DataManage.smalllevelcount; ++q){
			ex = stars[q].GetComponent<exSpriteAnimation>();
			if(starrecord[q] == 0){
				
				print("0 star");
			}
			else if(starrecord[q] == 1)
				ex.Play("star_small_1");
			else if(starrecord[q] == 2)
				ex.Play("star_small_2");
			else if(starrecord[q] == 3)
				ex.Play("star_small_3");
		
		}	
		//如果第六大关解封了特殊大关
		if(NowLevel  == 6){
			ex = stars[16].GetComponent<exSpriteAnimation>();
			//特殊大关的小星星记录
			int tmp = PlayerPrefs.GetInt("SpecialLevelStar");
			
			if(tmp == 1)
				ex.Play("star_small_1");
			else if(tmp == 2)
				ex.Play("star_small_2");
			else if(tmp == 3)
				ex.Play("star_small_3");
		}else if(NowLevel  == 1){
				// In chapter 1, slots 16 to 19 show the four entries of "SpecialLevelStar_1", with
				// slot t reading entry t-16.
				for(int t = 16; t < 20; ++t){
					ex = stars[t].GetComponent<exSpriteAnimation>();
					//特殊大关1的小星星记录
					int[] tmp = PlayerPrefsX.GetIntArray("SpecialLevelStar_1");
					if(tmp[t - 16] == 1)
						ex.Play("star_small_1");
					else if(tmp[t - 16] == 2)
						ex.Play("star_small_2");
					else if(tmp[t - 16] == 3)
						ex.Play("star_small_3");
							
				}
		
		}
		
			
	}
	//封印
	void InitLocks(){
		int NowLevel = 0;
		for(int i = 1; i <= DataManage.biglevelcount; ++i){
			if(Application.loadedLevelName == "LevelPlay_" + i)
			{
				string str = "RecordLock_Level" + i;
				
				//获取数组
				lockrecord = PlayerPrefsX.GetBoolArray(str);
				
				
				//用星星解封
				StarsUnLockLevel(i);
				
				NowLevel = i;
				
				break;		
					
			}
			
		}
		
		//因为出现顺序问题，所以按数组从小到大排一次序
		for(int s = 0; s < locks.Length; ++s){
			for(int d = 0; d < locks.Length; ++d){
				if(locks[d].name == "lock" + (s + 1))
				{
					GameObject tmp = locks[s];
					locks[s] = locks[d];
					locks[d] = tmp;
						
					break;	
				}	
			}	
		}
		for(int q = 0; q < DataManage.smalllevelcount; ++q){
			if(lockrecord[q])
			{
				locks[q].active = false;
			}
		}
		
		//解封特殊大关
		if(NowLevel == 6 && PlayerPrefs.GetInt("SpecialLevel") == 1){
			// Chapter 6 hides lock slot 16 only when "SpecialLevel" is saved as 1.
			locks[16].active = false;	

		}else if(NowLevel  == 1){
			bool[] isopen = PlayerPrefsX.GetBoolArray("SpecialLevel_1");
			for(int w = 16; w < 20; ++w){
				if(isopen[w - 16])
					locks[w].active = false;	

			}
		
		}
			
	}
	
	/// <summary>
	/// Thresholds are checked from the top, so only one branch runs: with 36 total stars, entries
	/// 12 and 13 become true. Entries already true stay true, and the array is written back whether
	/// or not anything changed.
	/// </summary>
	void StarsUnLockLevel(int j){
		
		if(totalstars >= 40){
			for(int i = 0; i <DataManage.smalllevelcount - 1; ++ i){
				
				if(i == 12 || i == 13 || i == 14)
					lockrecord[i] = true;	
				
			}
			
			
		}		
		else if(totalstars >= 35){
			for(int i = 0; i <DataManage.smalllevelcount - 2; ++ i){
				
				if(i == 12 || i == 13)
					lockrecord[i] = true;	
				
			}
						
		}			
		else if(totalstars >= 30){
			for(int i = 0; i <DataManage.smalllevelcount - 3; ++ i){
				
				if(i == 12)
					lockrecord[i] = true;	
				
			}
						
		}
		
		string str = "RecordLock_Level" + j;
		
		//保存小关解封
		PlayerPrefsX.SetBoolArray(str, lockrecord);	
	}
	
	
}
