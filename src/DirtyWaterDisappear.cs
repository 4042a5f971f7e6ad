/*
 * Removes a water drop when it enters a trigger on an object tagged wall1, playing the drop sound
 * and spawning shuidiEffect at the drop's position first.
 */
using UnityEngine;

public class DirtyWaterDisappear : MonoBehaviour {
	
	public GameObject shuidiEffect;
	
	private MusicManager MusicManager;
	
	// Use this for initialization
	void Start () {
	
	
		MusicManager = GameObject.Find("MusicManager").GetComponent<MusicManager>();
	}
	
	// Update is called once per frame
	void Update () {
 
	}
	
	void OnTriggerEnter(Collider other){
		
		      if (other.transform.tag=="wall1"){
	          
			             MusicManager.PlayShuiDiSound();
			              Instantiate(shuidiEffect,transform.position,shuidiEffect.transform.rotation);
			              Destroy(this.gameObject);
		      }
        }
}
