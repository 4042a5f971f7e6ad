/*
 * Plays the level's sound effects and background music, with each call gated on
 * DataManage.isMusic. One-shot clips go through the component's own audio source and may overlap,
 * while the dedicated voice and laughter sources start only when idle. Background music is looked
 * up once by object name, and every call on it is skipped when that object is absent. When an
 * object named FengShan exists, the fan loop starts in Start and Update stops it once EventManager
 * reports the game over.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	//获取事件管理脚本
	private EventManager EventManager;
	//判断有没有出现风扇
	private bool isHaveBlower;

	//使小星星出现的声音
	public AudioClip starsound;
	//使包子吹成小船的声音
	public AudioClip passlevelsound;
	//游戏结束包子消失的声音
	public AudioClip youxiaodiesound;
	//包子砸板子的声音
	public AudioClip baozihitplank;
	//包子碎掉声音
	public AudioClip bowlsui;
	//粘包子的时候要播放没碎之前的声音
	public AudioClip bowlsuibefore;
	//水滴音效
	public AudioClip shuidi;
	//成功音效
	public AudioClip win;
	//失败音效
	public AudioClip fail;
	//爆炸音效
	public AudioClip blast;
	//板子碰触最低点音效
	public AudioClip plankdeopdown;
	//风扇音效音源
	public AudioSource blower;

	//背景音乐
	private AudioSource musicBK;
	/// <summary>
	/// Played instead of ohuo on the other branch of PlayOHuoSound.
	/// </summary>
	public AudioSource wa;
	//嗷
	public AudioSource ao;
	//噢豁
	public AudioSource ohuo;
	//包子笑的声音
	public AudioSource baozismile;


	
	//保存游戏物体
	private GameObject music;
	
	// Use this for initialization
	void Start () {
		this.EventManager = GameObject.Find("EventManager").GetComponent<EventManager>();
		music = GameObject.Find ("musicBK(Clone)");
		if (music) {
			 musicBK = music.GetComponent<AudioSource>();
		}
		if(GameObject.Find("FengShan")){
			isHaveBlower = true;
			
			// Only reached when a fan exists, so Update runs the stop check only in those levels.
			PlayBlowerSound();
		}
	}

	void Update(){
		if(isHaveBlower){
			StopBlowerSound();
		}
	}

	//播放背景音乐
	public void PlayMusicBK(){

		//当所有条件满足时播放
		if(DataManage.isMusic && musicBK && !musicBK.isPlaying){
			// Plays only when the track is not already playing, so repeated calls leave a running
			// track alone.
			musicBK.Play();
		}
		
		
	}
	//关闭播放背景音乐
	public void StopMusicBK(){

		//当所有条件满足时暂停
		if(DataManage.isMusic && musicBK && musicBK.isPlaying){
			musicBK.Pause();
		}

	}

	//播放小星星的音效
	public void PlayStarSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(starsound);
		}

	}

	public void PlayPassLevelSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(passlevelsound);
		}

	}

	public void PlayYouXiaoDieSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(youxiaodiesound);
		}

	}

	public void PlayBlasetSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(blast);
		}

	}

	//包子笑的音效
	public void PlayBaoZiSmileSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic && !baozismile.isPlaying){
			//音效从audio开始播放
			baozismile.Play();
		}
		
	}

	//游戏失败的音效
	public void PlayGameFailSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(fail);
		}
		
	}
	//包子翻滚碰触板子音效
	public void PlayBaoZiHitPlankSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(baozihitplank);
		}
		
	}

	//嗷的音效
	public void PlayAoSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic && !ao.isPlaying)
			ao.Play();

	}
	//o豁 或者 噢豁 的音效
	public void PlayOHuoSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//随机哪个音效执行
			if(Random.Range(1,3) == 1){
				// Random.Range with int bounds excludes the upper bound, so it returns 1 or 2: 1
				// tries ohuo and 2 tries wa, each only if that source is idle.
				if(!ohuo.isPlaying)
					ohuo.Play();
			}else{
				if(!wa.isPlaying)
					wa.Play();
			}
		}
		
	}

	//粘的的音效
	public void PlayBowlSuiSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(bowlsui);
		}
	}

	//粘粘的时候会播放的音效
	public void PlayBowlSuiBeforeSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(bowlsuibefore);
		}
		
	}

	//水滴音效
	public void PlayShuiDiSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(shuidi);
		}
		
	}

	public void PlayWinSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(win);
		}
		
	}
	public void PlayPlankDropDownSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic){
			//音效从audio开始播放
			audio.PlayOneShot(plankdeopdown);
		}
		
	}
	
	//播放风扇的声音
	private void PlayBlowerSound(){
		//当所有条件满足时播放
		if(DataManage.isMusic ){

			blower.Play();
			//风扇吹包子循环播放
			blower.loop = true;
			// Loop and volume are set after Play and take effect on the source while it runs.
			blower.volume = 0.5f;
		}
		
	}

	//关闭风扇声音
	private void StopBlowerSound(){
		//当所有条件满足时停止
		if(DataManage.isMusic && EventManager.isGameOver ){
			
			// Runs again on each later frame, because isHaveBlower stays true after the game ends.
			blower.Stop();
			
		}

	}
}
