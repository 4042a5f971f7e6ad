/*
 * Stretches the spider's thread each frame to match the spider's height below the net.
 */
using UnityEngine;

public class SpiderMove : MonoBehaviour {
	public GameObject spider;
	public GameObject spider_line;
	public GameObject spider_net;
	private float distance;
	private exSoftClip exSoftClip;
	// Use this for initialization
	void Start () {
		
		     exSoftClip = spider_line.GetComponent<exSoftClip>();
		
		
	}
	
	// Update is called once per frame
	void Update () {
		          
		
		Spidermove();
	}
	
	void Spidermove(){
		
		
		             distance = spider_net.transform.position.y - spider.transform.position.y;
					  // Clip height is half the vertical gap: net at y 300 and spider at y 100
					  // give 100.
					  exSoftClip.height = distance/2;
		
	}
	
	
}
