/*
 * On Android and iPhone, builds a rotation from the accelerometer's x reading and eases toward it
 * each frame. On other platforms dir keeps its default value.
 */
using UnityEngine;

public class GravitySensor : MonoBehaviour {
	
	private Quaternion dir;

	void Start () {
	}

	void Update () {
	    LampRotation();//转动灯笼
	}

	void LampRotation(){
		if(Application.platform==RuntimePlatform.Android)
		{
			dir = new Quaternion(0f,0f,Input.acceleration.x,transform.rotation.w);
		}
		else if(Application.platform==RuntimePlatform.IPhonePlayer)
		{
			dir = new Quaternion(0f,0f,Input.acceleration.x,transform.rotation.w);
		}
		
		transform.rotation = Quaternion.Lerp (transform.rotation, dir, Time.deltaTime);
	}
}
