/*
 * Drives a sprite character's expressions, squash animations and a short slow-motion effect from
 * collisions. Awake collects a BaoZiJointCollision for every baozicollider-tagged object. OnEnable
 * subscribes PlayAnim, PlayIdleAnim and StopIdleAnim to their enter, stay and exit events, and
 * OnDisable removes them. PlayAnim picks sounds and animations from the other collider's tag and
 * this rigidbody's speed. A fast bowl hit starts SlowMotion, and Update undoes it after 0.3
 * seconds.
 */
using UnityEngine;

public class PlayBaoZiAnim : MonoBehaviour {

	/// <summary>
	/// Velocity saved when SlowMotion starts, used by Update to restore motion.
	/// </summary>
	private Vector3 beforeVelocity = new Vector3(0 , 0, 0);

	private MusicManager MusicManager;
	private GameObject[] Joints;//拿到子物体节点
	private BaoZiJointCollision[] BaoZiJointCollisions;//拿到碰撞脚本

	private exSpriteAnimation anim;//拿到动画组件
	/// <summary>
	/// Set while a bottom-wall stay is pending, cleared once the idle animation starts.
	/// </summary>
	private bool isStay;//v在非移动中显示
	public bool isStop;//是否用外力传入触发暂停效果

	/// <summary>
	/// Seconds spent in slow motion; reset to 0 when it ends.
	/// </summary>
	private float yuntime;

	private GameObject BaoZiMoveCollider;

	public GameObject shanguangeffect;

	void Awake()
	{
		// Finds tagged objects across the whole scene, not only children of this object.
		Joints = GameObject.FindGameObjectsWithTag("baozicollider");
		BaoZiJointCollisions = new BaoZiJointCollision[Joints.Length];
	
		anim = GetComponent<exSpriteAnimation>();
		this.MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
		BaoZiMoveCollider = GameObject.Find("BaoZiMoveCollider"); 
		
		for(int i = 0;i < Joints.Length; i++)
		{
			BaoZiJointCollisions[i] = Joints[i].GetComponent<BaoZiJointCollision>();
		}
	
	}
	void Start () 
	{
	
	}

	/// <summary>
	/// Awake has already filled the array, so every joint can be subscribed here.
	/// </summary>
	void OnEnable()
	{
		foreach(BaoZiJointCollision b in BaoZiJointCollisions)
		{
			b.JointTriggerEnter += PlayAnim;
			b.JointTriggerStay += PlayIdleAnim;
			b.JointTriggerExit += StopIdleAnim;
		}
	}
	void OnDisable()
	{
		foreach(BaoZiJointCollision b in BaoZiJointCollisions)
		{
			b.JointTriggerEnter -= PlayAnim;
			b.JointTriggerStay -= PlayIdleAnim;
			b.JointTriggerExit -= StopIdleAnim;
		}	
	}

	void Update () 
	{
		//是肉包子做的慢动作
		if(isStop)
		{
			shanguangeffect.SetActive(true);
			yuntime += Time.deltaTime;
			// After 0.3 seconds drag and gravity return and the moving collider is re-enabled.
			if(yuntime > 0.3f)
			{
				this.rigidbody.drag = 1f;
				this.rigidbody.angularDrag = 0.05f;
				yuntime = 0;
				// Saved minus current velocity, for example saved (800,0,0) and current (100,0,0)
				// gives (700,0,0).
				this.rigidbody.velocity = beforeVelocity - rigidbody.velocity;//要减去当前的速度
				//开启碰撞体
				BaoZiMoveCollider.SetActive(true);
				//d打开重力
				this.rigidbody.useGravity = true;
				
				isStop = false;
			}
		}
		else
		{
			shanguangeffect.SetActive(false);
		}
	}
	
	void PlayAnim(GameObject e , Collider c)
	{
		// Any contact above 400 plays the hit sound, whatever the other tag.
		if(this.rigidbody.velocity.magnitude > 400)
		{
			MusicManager.PlayBaoZiHitPlankSound();//打到砧板的声音
		}
		
		//愤怒动画
		if(c.tag == "bowl")
		{
			// Only a bowl hit above 700 starts slow motion; fork needs 400 and foodplank 1100.
			if(this.rigidbody.velocity.magnitude > 700f)
			{
				anim.Stop();
				
				if(!anim.IsPlaying("AngerExpression"))
				{
					anim.Play("AngerExpression");				  
				}
				
				SlowMotion();
			}
		}
		//叉子恐惧动画
		else if(c.tag == "fork")
		{
			if(this.rigidbody.velocity.magnitude> 400f)
			{
				anim.Stop();
				
				if(!anim.IsPlaying("ScareExpression"))
				{
					anim.Play("ScareExpression");
				}
				
			}
		}
		else if(c.tag == "foodplank")
		{
			if(this.rigidbody.velocity.magnitude > 1100f)
			{	
				anim.Stop();
				if(!anim.IsPlaying("AngerExpression"))
				{
					MusicManager.PlayAoSound();
					anim.Play("AngerExpression");				    
				}
			}
		}

		// Distortion reacts only to wall1 and wall2, so it never replaces the bowl, fork or
		// foodplank expressions above.
		if(this.rigidbody.velocity.magnitude > 400)
		{
			BaoZiDistortionAnim(e, c);//这个方法中播放了
		}
	}
	
	//继续播放的，停了
	void PlayIdleAnim(GameObject e,Collider c)
	{
		isStay = true;
		//按照包子来源的哪型块播放
		if(e.name == "collider4" && c.tag == "wall1")
		{
			// Only acts while vertical speed is between -30 and 30, that is, when the body has
			// nearly stopped against the bottom wall.
			if(rigidbody.velocity.y < 30.0f)
			{
				if(rigidbody.velocity.y> - 30.0f)
				{
					//播放次方法前停止一次所有动画
					if(anim.IsPlaying("left_right") || anim.IsPlaying("up_down") ||  anim.IsPlaying("left_down") || anim.IsPlaying("right_down"))
					{ 
						anim.Stop();		
					}
					
					// The IsInvoking check keeps repeated stay events from restarting the 4-second
					// wait.
					if(!IsInvoking("DelyPlay"))
						InvokeRepeating("DelyPlay" , 4 ,0);
				}
			}
		}	
	}
	
	
	void DelyPlay()
	{
		if(!anim.IsPlaying("idle"))
		{
			anim.Play("idle");
		}
		isStay = false;
	}
	
	
	void StopIdleAnim(GameObject e, Collider c)
	{
		if(e.name == "collider4" && c.tag == "wall1")
		{
			// Leaving the bottom wall cancels a pending switch to idle.
			CancelInvoke("DelyPlay");
		}
	}
	
	void BaoZiDistortionAnim(GameObject e, Collider c)
	{		
		if(c.tag == "wall1" || c.tag == "wall2")
		{
			// Colliders 1 and 2 play left_right, 3 and 4 up_down, 5 and 7 left_down, and 6 and 8
			// right_down.
			if(e.name == "collider1")//左挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("up_down") || anim.IsPlaying("left_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("left_right"))
				{
					anim.Play("left_right");
				}
				
			}
			else if(e.name == "collider2")//右挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("up_down") || anim.IsPlaying("left_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("left_right"))
				{
					anim.Play("left_right");
				}
			}
			else if(e.name == "collider3")//上挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") ||  anim.IsPlaying("left_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("up_down"))
				{
					anim.Play("up_down");
				}
				
			}
			else if(e.name == "collider4")//下挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") ||  anim.IsPlaying("left_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("up_down"))
				{
					anim.Play("up_down");
				}
			}
			else if(e.name == "collider5")//左上挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") || anim.IsPlaying("up_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("left_down"))
				{
					anim.Play("left_down");
				}
			}
			else if(e.name == "collider6")//右上挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") || anim.IsPlaying("up_down") || anim.IsPlaying("left_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("right_down"))
				{
					anim.Play("right_down");
				}
			}
			else if(e.name == "collider7")//左下挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") || anim.IsPlaying("up_down") || anim.IsPlaying("right_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("left_down"))
				{
					anim.Play("left_down");
				}
			}
			else if(e.name == "collider8")//右下挡板
			{
				//播放次方法前停止一次所有动画
				if(anim.IsPlaying("idle") || anim.IsPlaying("left_right") || anim.IsPlaying("up_down") || anim.IsPlaying("left_down"))
				{ 
					anim.Stop();		
				}
				
				if(!anim.IsPlaying("right_down"))
				{
					anim.Play("right_down");
				}
			}
		}
	}

	//播放微笑动画
	public void PlaySmileAnim()
	{
		anim.Stop();
		if(!anim.IsPlaying("SmileExpression"))
		{
			anim.Play("SmileExpression");
		}
	}
	//播放凶狠动画
	public void PlayFiercrAnim()
	{
		anim.Stop();
		if(!anim.IsPlaying("FierceExpression"))
		{
			anim.Play("FierceExpression");
		}
	}
	
	//包子挂了
	public void PlayBaoZiDieAnim()
	{
		anim.Stop();
		if(!anim.IsPlaying("BaoZiDie"))
		{
			anim.Play("BaoZiDie");
		}
	}
	
	
	/// <summary>
	/// High drag, no gravity and a disabled moving collider hold the body nearly still until Update
	/// restores it.
	/// </summary>
	public void SlowMotion()
	{
		//打开慢动作
		isStop = true;
		this.rigidbody.drag = 7f;//设置身体阻力
		this.rigidbody.angularDrag = 7f;//设置角度阻力
		// Saved after the drag change but before any physics step, so it is the velocity at
		// impact.
		beforeVelocity = this.rigidbody.velocity;
		//禁用碰撞体
		BaoZiMoveCollider.SetActive(false);

		//关闭重力
		this.rigidbody.useGravity = false;
	}
}
