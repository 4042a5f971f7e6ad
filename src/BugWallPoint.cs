/*
 * Holds the score as a decimal string saved in PlayerPrefs under "MyScore" and draws it as digit
 * objects under MyScore. SetPoint, AddPoint and ReduceScore only change NowScore. Whenever
 * NowScore differs from FrontScore, Update redraws the digits, saves the score and records it in
 * FrontScore; FrontScore starts at "-1", so the first Update always draws. Update also rebinds the
 * anchor camera whenever the scene name changes.
 */
using UnityEngine;

public class BugWallPoint : MonoBehaviour {
	
	private string NowScore = null;//当前分
	private string FrontScore = null;//上一个分
	
	public GameObject MyScore = null;//当前分数总图片
	
	public GameObject Score0 = null;//i.e=[0]
	public GameObject Score1 = null;
	public GameObject Score2 = null;
	public GameObject Score3 = null;
	public GameObject Score4 = null;
	public GameObject Score5 = null;
	public GameObject Score6 = null;
	public GameObject Score7 = null;
	public GameObject Score8 = null;
	public GameObject Score9 = null;

	private GameObject[] Scores = null;
	
	private Vector3 m_InitPos = Vector3.zero;
	
	private MyUIAnchor m_MyAnchor = null;
	
	public GameObject movestareffect;
	
	private void Awake()
	{
		// Empty never equals a loaded scene name, so the first Update binds the camera.
		FrontLevel = string.Empty;
		
		m_MyAnchor = this.GetComponent<MyUIAnchor>();
		
		//初始化
		Scores = new GameObject[]{Score0,Score1,Score2,Score3,
								Score4,Score5,Score6,Score7,Score8,Score9};
		
		NowScore = PlayerPrefs.GetString("MyScore");
		
		// A missing key reads back as an empty string, which is treated as a score of zero.
		if(NowScore == string.Empty)
			NowScore = "0";
		
		FrontScore = "-1";
	}
	
	private void Start()
	{
		m_InitPos = new Vector3();
		m_InitPos = MyScore.transform.localPosition;
	}
	
	private string FrontLevel = null;
	
	private void Update()
	{
		if(Application.loadedLevelName != FrontLevel)
		{
			m_MyAnchor.MyAnchorCamera = GameObject.Find("Main Camera").GetComponent<MyAnchorCamera>();
			FrontLevel = Application.loadedLevelName;
		}
		
		if(!NowScore.Equals(FrontScore))
		{
			ClearScore();
			IntToPic();
			PlayerPrefs.SetString("MyScore",NowScore);
			FrontScore = NowScore;
		}
	}
	
	// 设置分数
	public void SetPoint(int score)
	{
		NowScore = score.ToString();
	}
	
	// 加分
	public void AddPoint(string score)
	{
		int a = int.Parse(NowScore);
		a += int.Parse(score);
		NowScore = a.ToString();
		
		if(score =="10"){
			Instantiate(movestareffect,movestareffect.transform.position,movestareffect.transform.rotation);
		}
	}
	
	// 获得当前分数
	public int GetNowScore()
	{
		return int.Parse(NowScore);
	}
	
	// 减分，游戏结束
	public void ReduceScore(int score)
	{
		int a = int.Parse(NowScore);
		a -= score;
		NowScore = a.ToString();	
	}
	
	// 得分图片放置
	private void IntToPic()
	{
		int k = 0;
		int i = 0;
		//j的个数 = 当前分数的长度(有几位数)
		for(int j=NowScore.Length; i<j; i++)
		{
			k = 0;
			
			// Each character is one digit, and its value indexes Scores, so Score0 to Score9 must
			// all be assigned.
			k = int.Parse(NowScore[i].ToString());
			
			GameObject temp = Instantiate(Scores[k]) as GameObject;
			temp.transform.localScale = new Vector3(0.4f,0.4f,0.4f);
			temp.transform.parent = MyScore.transform;
			// 调整得分图片位置
			Vector3 pos = new Vector3(0.5f + i*0.35f,-0.05f,0);
			temp.transform.localPosition = pos;
		}
		i--;
		// For "125" the loop ends with i at 3, which drops to 2. The digits sit at x 0.5, 0.85 and
		// 1.2, and the group moves 60 units left of its start.
		MyScore.transform.localPosition = new Vector3(m_InitPos.x - 30*i , m_InitPos.y,m_InitPos.z);
	}
	
	// 清除分数，用的时候销毁物体
	private void ClearScore()
	{
		int x = MyScore.transform.GetChildCount();
		
		for(; x > 0;x--)
		{
			Destroy(MyScore.transform.GetChild(x - 1).gameObject);
		}
		
		MyScore.transform.localPosition = m_InitPos;
	}
}
