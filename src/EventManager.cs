/*
 * Runs one level's scoring and end-of-game flow. Awake collects every mantou1 object and the baozi
 * and subscribes JudgeLife and FengShanAddForce to their DestoryManTou events; JudgeLife counts
 * saved and lost mantou, spawns effects and sounds, and decides success or failure, while TimeDown
 * runs a 60-second clock once per second. The end paths set isGameOver and call CancelEvent so
 * later contacts no longer score. Update copies the time and both counters into the on-screen text
 * every frame.
 */
using UnityEngine;
using System.Collections;

public class EventManager : MonoBehaviour {
	
	// 音效管理器的引用
	private MusicManager MusicManager;
	
	/// <summary>
	/// Receives one point for each mantou that reaches a wall1 object.
	/// </summary>
	private BugWallPoint m_NowScore;
	
	// 关卡成功失败通用窗口的引用
	public GameObject GameOverSuccessWindow;
	
	public GameObject GameOverFailWindow;
	 
	// 数据统计（不同馒头变量）
	public float livemantou = 0;
	
	/// <summary>
	/// Total mantou found in Awake; the level ends once saved plus lost reaches it.
	/// </summary>
	public int mantoucount;
	
	private float diemantou = 0;
	
	/// <summary>
	/// Once true, TimeDown stops counting.
	/// </summary>
	public bool isGameOver = false;
	
	// 馒头游戏物体的数组
	private GameObject[] mantou1;
	// 馒头是否碰撞的数组
	private DestoryManTou[] DestoryManTou1;
	
	// 包子销毁的目标
	private DestoryManTou baozi;
	
	// 馒头附属游戏物体
	public GameObject mantoudie_youxiao;
	
	public GameObject mantoudie_wuxiao;
	
	public GameObject movestareffect;
	
	public GameObject movestareffect2;
	
	public GameObject baozidie;
	
	// 生成的计时器
	private exSpriteFont timecount_text;
	
	private exSpriteFont livemantoucount_text;
	
	private exSpriteFont diemantoucount_text;
	
	// 1.剩余时间
	private int time = 60;
	
	/// <summary>
	/// Its isPlay flag gates the countdown, so the clock holds while it is false.
	/// </summary>
	private GameWindowUI_Btn Pause_btn;
	
	private PlayBaoZiAnim PlayBaoZiAnim;
	
	
	/// <summary>
	/// Runs before Start, so handlers are attached before any contact; DestoryManTou1 is indexed
	/// the same as mantou1, and a baozi-tagged object carrying DestoryManTou and PlayBaoZiAnim is
	/// required.
	/// </summary>
	void Awake(){
		
		 m_NowScore = GameObject.Find ("Score").GetComponent<BugWallPoint> ();
		
		  MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		
		// 获取馒头数组
		mantou1 = GameObject.FindGameObjectsWithTag("mantou1");
		// 获取碰撞器
		baozi = GameObject.FindGameObjectWithTag("baozi").GetComponent<DestoryManTou>();

		PlayBaoZiAnim = GameObject.FindGameObjectWithTag("baozi").GetComponent<PlayBaoZiAnim>();
		
		 mantoucount = mantou1.Length;
		
		 DestoryManTou1 = new DestoryManTou[mantoucount];
		
		 Pause_btn = GameObject.FindWithTag("pause_btn").GetComponent< GameWindowUI_Btn>();
		
		for (int i=0;i<mantoucount;i++){
			   
		DestoryManTou1[i] = mantou1[i].GetComponent<DestoryManTou>();
		   
		   }
		
	   AddEvent();
	}
	
	
	/// <summary>
	/// A freshly built delegate still detaches the handler added in AddEvent, because delegates
	/// with the same target and method compare equal.
	/// </summary>
	public void CancelEvent(){
		
		   for (int i=0;i<mantoucount;i++)
			{
			
				DestoryManTou1[i].CollisionEnter -= new DestoryManTou.EnventHandler(JudgeLife);
				
				DestoryManTou1[i].TriggerStay -= new DestoryManTou.EnventHandlerTrigger(FengShanAddForce);
			   }
		   baozi.CollisionEnter -= new DestoryManTou.EnventHandler(JudgeLife);
	       baozi.TriggerStay -= new DestoryManTou.EnventHandlerTrigger(FengShanAddForce);
	}
	
	public void AddEvent(){
		
		    for (int i=0;i<mantoucount;i++)
			{
			
				DestoryManTou1[i].CollisionEnter += new DestoryManTou.EnventHandler(JudgeLife);
			
				DestoryManTou1[i].TriggerStay += new DestoryManTou.EnventHandlerTrigger(FengShanAddForce);
			 }
		   baozi.CollisionEnter += new DestoryManTou.EnventHandler(JudgeLife);
	       baozi.TriggerStay += new DestoryManTou.EnventHandlerTrigger(FengShanAddForce);
	}
	
	// Use this for initialization
	void Start () {
		
	 	    timecount_text = GameObject.Find("TimeCount_Text").GetComponent<exSpriteFont>();
		
		  livemantoucount_text = GameObject.Find("LiveManTouCount_Text").GetComponent<exSpriteFont>();
		
		  diemantoucount_text = GameObject.Find("DieManTouCount_Text").GetComponent<exSpriteFont>();
				
		// First tick one second after Start, then every second; from 60, the clock reaches zero on
		// the sixtieth counted tick.
		InvokeRepeating("TimeDown",1,1);
		
	}
	
	// Update is called once per frame
	void Update () {
		
		  timecount_text.text = time.ToString();
		
		  livemantoucount_text.text = livemantou.ToString();
		
		  diemantoucount_text.text = diemantou.ToString();
		
	}
	// 如果是馒头则能匹配房间   不是则一定会失败
	void JudgeLife(GameObject e,Collision c){
		
		             // A mantou that hits wall1 is saved: smile animation, two sounds, a counter
		             // increase, three effects at its position and one score point before it is
		             // destroyed.
		             if (e.tag == "mantou1"&&c.gameObject.tag=="wall1"){
			          // 笑的动画
			  PlayBaoZiAnim.PlaySmileAnim();
			          MusicManager.PlayYouXiaoDieSound();
			
			          MusicManager.PlayOHuoSound();
			
			          livemantou++;
			
			
		              Instantiate(mantoudie_youxiao,e.transform.position,mantoudie_youxiao.transform.rotation);
			          Instantiate(movestareffect,e.transform.position,movestareffect.transform.rotation);
			          Instantiate(movestareffect2,e.transform.position,movestareffect2.transform.rotation);
			          
					m_NowScore.AddPoint("1");

					
					Destroy(e);
			      }
				  
				  // Hazard hits on a mantou count as lost and show the fierce animation.
				  if (e.tag =="mantou1"){
			if (c.gameObject.tag=="bamboo"||c.gameObject.tag=="wheel"||c.gameObject.tag=="knife"){
				
												 
												  MusicManager.PlayBlasetSound();
												  
												  MusicManager.PlayBaoZiSmileSound();
												  
				                                  PlayBaoZiAnim.PlayFiercrAnim();
				
				                                  diemantou++;
													   Instantiate(mantoudie_wuxiao,e.transform.position,mantoudie_wuxiao.transform.rotation);
				                                  
											      Destroy(e);
				}
			}
		
		// 使程序立即失败
		              if (e.tag=="baozi"){
				  
				  // The baozi hitting bamboo or knife ends the level in failure: handlers are
				  // removed at once and the fail window appears after the half-second coroutine
				  // delay.
				  if (c.gameObject.tag=="bamboo"||c.gameObject.tag=="knife"){
					  
                 PlayBaoZiAnim.PlayBaoZiDieAnim();
					
				     Instantiate(baozidie,e.transform.position,baozidie.transform.rotation);
					  
					  PlayBaoZiAnim.SlowMotion();
				       MusicManager.PlayBlasetSound();
				      
				      CancelEvent();
				      
				      StartCoroutine(AppearGameFailed(e,0.5f));
					  
				}
				
				  
			  } 
				  // 匹配成功
		              if ( livemantou >= (mantoucount - diemantou )){
				  
				  // Reached when every mantou is saved or lost: with 6 mantou, 2 lost and 4 saved,
				  // 4 is at least 6 minus 2, so the level ends.
				  isGameOver = true;
				  
				  // Success needs at least a third saved: with 6 mantou, 2 saved passes against
				  // 2.0 and 1 fails; the 1.0f keeps the division from truncating.
				  if (livemantou >= (mantoucount * 1.0f/3)){
					  
					  	   Instantiate(GameOverSuccessWindow,GameOverSuccessWindow.transform.position,GameOverSuccessWindow.transform.rotation);
					  
					  
					  MusicManager.PlayWinSound();
					  
					      MusicManager.StopMusicBK();
				       
					      // Background music resumes through PlayMusicBK 5 seconds after a win and
					      // 3 after a loss.
					      Invoke("PlayMusicBK",5);
				       
				}
				  else {
					      	      Instantiate(GameOverFailWindow,GameOverFailWindow.transform.position,GameOverFailWindow.transform.rotation);
					      
					           MusicManager.PlayGameFailSound();
					
					         MusicManager.StopMusicBK();
					
					         Invoke("PlayMusicBK",3);
					      
				       }
				   
				   
				   CancelEvent();
		
			} 
		
	}
	
    /// <summary>
    /// Called on each physics step while a baozi or mantou stays in a fengshan trigger, pushing it
    /// with an impulse of 10 along the fan's local x axis, so the push turns with the fan.
    /// </summary>
    void FengShanAddForce(GameObject e,Collider c){
		
		// e - 包子    c - 风扇
		if ( e.tag=="baozi" || e.tag == "mantou1" ){
			
			         if ( c.gameObject.tag == "fengshan"){
				 
				 
				 
                 e.rigidbody.AddForce(c.transform.TransformDirection(new Vector3(1,0,0))*10,ForceMode.Impulse);
				 
				 
			 }
			
		}
		
	}
	
	  // 时间计数
	
	void TimeDown(){
		
		 if (!isGameOver){
		
		// A pause skips the decrement without cancelling the repeating call.
		if (Pause_btn.isPlay){
		
		     time --;
		
		     if (time <= 0 ){
			
			        isGameOver = true;
			                CancelEvent();
			        // On timeout the same one-third rule picks the window: with 9 mantou, 3 saved
			        // wins.
			        if (livemantou >= (mantoucount * 1.0f/3)){
			
			                Instantiate(GameOverSuccessWindow,GameOverSuccessWindow.transform.position,GameOverSuccessWindow.transform.rotation);
			        
			                MusicManager.PlayWinSound();
			              
			                MusicManager.StopMusicBK();
			
			                Invoke("PlayMusicBK",5);
			
		                }
	
		                else
		
		                {
				
				              Instantiate(GameOverFailWindow,GameOverFailWindow.transform.position,GameOverFailWindow.transform.rotation);
				
		                      MusicManager.PlayGameFailSound();
				         MusicManager.StopMusicBK();
				
				         Invoke("PlayMusicBK",3);
					      
			             }
		    
		               CancelEvent();
		   }
		 }
		}
	}
	
	
	void PlayMusicBK(){
		
		    MusicManager.PlayMusicBK();
	}
	 /// <summary>
	 /// Waits waitTime seconds before setting isGameOver, so one clock tick can still land in the
	 /// delay; then shows the fail window and destroys the baozi.
	 /// </summary>
	 IEnumerator AppearGameFailed(GameObject e,float waitTime){
		 
		  yield return new WaitForSeconds(waitTime);
				  isGameOver = true;
				 
				 
				 Instantiate(GameOverFailWindow,GameOverFailWindow.transform.position,GameOverFailWindow.transform.rotation);
				  
				  // 游戏失败的声音
				  MusicManager.PlayGameFailSound();
				  
				  MusicManager.StopMusicBK();
				  
				  Invoke("PlayMusicBK",3);
				
				Destroy(e);
		  
	     }
}
