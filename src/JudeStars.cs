using UnityEngine;

/// <summary>
/// The result screen. It awards 0 to 3 stars from the surviving count, keeps the best score per
/// stage and unlocks the following stages.
/// </summary>
public class JudeStars : MonoBehaviour {
	//获取事件管理脚本
	private EventManager EventManager;
	//获取音乐管理脚本
	private MusicManager MusicManager;
	
	//星星预设
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;
	
	//星星出现的位置
	public GameObject starpos1;
	public GameObject starpos2;
	public GameObject starpos3;
	
	//星星出现时候的效果，闪光
	public GameObject starEffect;
	
	//星星数组
	private GameObject[] Stars;
	//星星位置数组
	private GameObject[] starpos;
	
	//出现几个星星
	private int stars = 0;
	//星星出现的次数计数器
	private int starappearcount = 0;
	
	//保存克隆物体
	private GameObject clone;
	
	//记录玩家得星星数组
	private int[] starrecord;
	
	//判断小关是否解封记录数组
	private bool[] lockrecord;
	
	//计算出现问题关卡的用的变量
	public int starscount;
	
	//判断上一关卡是否解封记录数组
	private bool[] isLocks;
	
	//通关以后解封光芒
	public GameObject OpenLevel;
	// Use this for initialization
	void Start () {
		//位置
		starpos = new GameObject[]{starpos1, starpos2, starpos3};
		//星星集合
		Stars = new GameObject[]{star1, star2, star3};
		
		//实例化事件管理脚本
		this.EventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		//实例化音乐管理脚本
		this.MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		
		// Order matters: ArrangeStars sets stars, which RecordLock (through UndoLockStars) and
		// RecordStars both read.
		ArrangeStars();
		
		RecordLock();
		
		RecordStars();
		
	}
	
	void Update(){
		
	}
	//排列星星
	void ArrangeStars(){
		//如果当前包子的数量大于或等于关卡限定的包子数量
		if(this.EventManager.livemantou >= this.EventManager.mantoucount){
			stars = 3;
			//发放星星
			InvokeRepeating("DelyAppearStars",0.5f, 0.5f);	
		}
		
		else if(this.EventManager.livemantou >= this.EventManager.mantoucount * 2 / 3.0f){
			stars = 2;
			//发放星星
			InvokeRepeating("DelyAppearStars",0.5f, 0.5f);		
		}
		
		else if(this.EventManager.livemantou >= this.EventManager.mantoucount * 1 / 3.0f){
			stars = 1;
			//发放星星
			InvokeRepeating("DelyAppearStars",0.5f, 0.5f);		
		}
		
		else if(this.EventManager.livemantou >= 0.0f){			
			// Zero stars starts no InvokeRepeating, so DelyAppearStars never runs with stars - 1
			// equal to -1.
			stars = 0;
			
		}


	}

	//纪录星星数量
	void RecordStars(){
		for(int i = 1; i <= DataManage.biglevelcount; ++i){
			for(int j = 1;j <= DataManage.smalllevelcount; ++j){
				if(Application.loadedLevelName == "Level" + i + "_" + j)
				{
					//获取数组
					string str = "RecordStar_Level" + i;
					
					starrecord = PlayerPrefsX.GetIntArray(str);
					
					//记录小关出现星星
					if(starrecord[j - 1] < stars){
						// Only a higher score is saved, so a replay with fewer stars keeps the
						// earlier best.
						starrecord[j - 1] = stars;
						
						//保存小关星星
						PlayerPrefsX.SetIntArray (str, starrecord);	
					}
					
					break;		
						
				}	
				
			}
			
		}
		
		if(Application.loadedLevelName == "Level6_17"){
			//特殊大关的小星星记录
			int tmp = PlayerPrefs.GetInt("SpecialLevelStar");
			if(tmp < stars){
				tmp = stars;
				//保存第一个特殊关的星星出现的数量
				PlayerPrefs.SetInt("SpecialLevelStar", tmp);
			}
		}
		
		// Chapter 1 stages 17 to 20 map to indices 0 to 3 of this array. For example, Level1_19
		// writes index 2.
		int[] tmp2 = PlayerPrefsX.GetIntArray("SpecialLevelStar_1");
		
		for(int i=17; i <= 20; i++){
			if(Application.loadedLevelName == "Level1_" + i){
				if(tmp2[i - 17] < stars){
					tmp2[i - 17] = stars;
					
					//保存特殊关的星星出现的数量
					PlayerPrefsX.SetIntArray("SpecialLevelStar_1", tmp2);
				}		
				break;
			}
		}
		
	}
	
	/// <summary>
	/// This runs every 0.5 s and spawns one star at the next position. The prefab Stars[stars - 1]
	/// depends on the final count, not the call number, and the repeat cancels after the stars-th
	/// call.
	/// </summary>
	void DelyAppearStars(){
		
		//播放音效
		this.MusicManager.PlayStarSound();
		//克隆出星星
		this.clone = Instantiate(Stars[stars - 1], starpos[starappearcount].transform.position, Stars[stars - 1].transform.rotation) as GameObject;
		//克隆物体的父物体
		clone.transform.parent = this.transform;
		//克隆出星星出现时候的闪光
		Instantiate(starEffect, this.clone.transform.position - new Vector3(0, 0, 50), starEffect.transform.rotation);	
		
		//星星出现计数器
		if(++starappearcount == stars){
			starappearcount = 0;
			//停止发放星星
			CancelInvoke("DelyAppearStars");
			
		}
		
	}

	
	//封印
	void RecordLock(){
		
		for(int i = 1; i <= DataManage.biglevelcount; ++i){
			// j stops below smalllevelcount, so finishing stage j sets lockrecord[j], which is the
			// entry of the next stage (stage j+1).
			for(int j = 1;j < DataManage.smalllevelcount; ++j){
				if(Application.loadedLevelName == "Level" + i + "_" + j)
				{
					//计算问题关卡
					UndoLockStars(i, j);
					
					//20前不会封印
					if(j < DataManage.smalllevelcount - 4){
						//获取数组
						string str = "RecordLock_Level" + i;
						
						lockrecord = PlayerPrefsX.GetBoolArray(str);
						
						//解封星星封印
						lockrecord[j] = true;
						
						//保存小关解封
						PlayerPrefsX.SetBoolArray (str, lockrecord);
						
						break;		
					}
					else if(j == (DataManage.smalllevelcount - 4)){
						// From stage smalllevelcount-4 onward, the next stage opens only when
						// starscount reaches 30, 35 or 40 respectively. Earlier stages open the
						// next one unconditionally.
						if(starscount >= 30){
							//获取数组
							string str = "RecordLock_Level" + i;
							
							lockrecord = PlayerPrefsX.GetBoolArray(str);
							
							//解封星星封印
							lockrecord[j ] = true;
							
							//保存小关解封
							PlayerPrefsX.SetBoolArray (str, lockrecord);
							
							break;		
						}
					}
					else if(j == (DataManage.smalllevelcount - 3)){

						if(starscount >= 35){
							//获取数组
							string str = "RecordLock_Level" + i;
							
							lockrecord = PlayerPrefsX.GetBoolArray(str);
							
							//解封星星封印
							lockrecord[j] = true;
							
							//保存小关解封
							PlayerPrefsX.SetBoolArray (str, lockrecord);
							
							break;		
						}
						
					}
					else if(j == (DataManage.smalllevelcount - 2)){

						if(starscount >= 40){
							//获取数组
							string str = "RecordLock_Level" + i;
							
							lockrecord = PlayerPrefsX.GetBoolArray(str);
							
							//解封星星封印
							lockrecord[j] = true;
							
							//保存小关解封
							PlayerPrefsX.SetBoolArray (str, lockrecord);
							
							break;		
						}
					
					}
				}	
				
			}
			
		}	
	}
	
	//计算解决玩家星星回退问题,和计算上一关出现星星数量
	void UndoLockStars(int k,int j){
		// starscount sums the saved stars of the stages before j plus this run's stars. For
		// example, at j = 3 it is stage 1 + stage 2 + the current result.
		int[] tmp = PlayerPrefsX.GetIntArray("RecordStar_Level" + k);//上次每小关出现星星数量
		//计算上一个大关出现的星星数量
		for(int i =0; i < j-1; ++i){
			starscount += tmp[i];
		}
		
		//加上这次出现的星星数量
		starscount += stars;
		
		// The unlock glow is shown when the next chapter qualifies.
		if(InitialLock(k)){
			
			//克隆出解封光芒
			Instantiate(OpenLevel,OpenLevel.transform.position, OpenLevel.transform.rotation);	
		}	
	}
	
	//检查是否可解封
	bool InitialLock(int NowLevel){
		//购买记录
		bool[] buy = PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel");
		
		isLocks = PlayerPrefsX.GetBoolArray("RecordLock_Level" + NowLevel.ToString());
		
		//检查是否达到全部开启条件
		int i = 0;
		// i stops at the first locked stage, so reaching smalllevelcount-4 means every ordinary
		// stage of this chapter is unlocked. Finishing stage i opens entry i, which RecordLock
		// saves only after this check, so that entry counts as open.
		for(; i < DataManage.smalllevelcount - 4; ++ i){
			if(!isLocks[i] && Application.loadedLevelName != "Level" + NowLevel + "_" + i)
				break;
		}
	
		//关卡的下一大关
		NowLevel++;
		
		//如果不够第六关。又达到了解封条件。
		if(NowLevel < 6 && i >= DataManage.smalllevelcount - 4 && !buy[NowLevel - 2]){
			// After the increment, only a next chapter of 5 or lower qualifies, and only if it is not
			// bought; chapter c's purchase flag is at index c-2.
			return true;
		}
			
		return false;
	}
	
}
