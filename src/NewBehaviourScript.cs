/*
 * Each frame checks whether the chosen chapter has every saved unlock flag below smalllevelcount -
 * 4 set while its PayMoneyOpenBigLevel flag is off; Update discards the result. The enum maps to
 * chapter numbers 1 to 4, which serve as both the RecordLock_Level key suffix and the index into
 * the purchase array.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	private bool[] isLocks = null;
	public GameObject NewOpen = null;
	
	public enum NowBigLevel{
		Level1,
		Level2,
		Level3,
		Level4,
	};
	
	public NowBigLevel MyBigLevel = NowBigLevel.Level1;
	
	// Update is called once per frame
	void Update () {
		if(InitialLock())
		{
		}
	}
	
	//点击此关卡，是否开启，判断方法
	private bool InitialLock()
	{
		//当前大关卡
		int bigLevel = 0;
		switch(MyBigLevel){
			case NowBigLevel.Level1:
				bigLevel = 1;
				break;
			case NowBigLevel.Level2:
				bigLevel = 2;
				break;
			case NowBigLevel.Level3:
				bigLevel = 3;
				break;
			case NowBigLevel.Level4:
				bigLevel = 4;
				break;
			default:	
				break;
		}
		
		bool[] temp = PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel");
		
		//获取已经开通的关卡
		isLocks =PlayerPrefsX.GetBoolArray("RecordLock_Level" + bigLevel);
		
		int i=0;
		for(; i<DataManage.smalllevelcount-4 ;i++){
			if(!isLocks[i])
				break;	
		}
		if(i == DataManage.smalllevelcount - 4 && !temp[bigLevel] )
		{
			return true;	
		}
		else
		{
			return false;
		}
	}
}
