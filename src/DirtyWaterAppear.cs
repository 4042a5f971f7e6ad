using UnityEngine;

public class DirtyWaterAppear : MonoBehaviour {
	// 连续产生实例化实例
	public GameObject DirtyWater;

	// 产生的实例化实例的引用
	private GameObject clone;

	// Use this for initialization
	void Start () {
	
		   // Spawns one drop at once and then another every 15 seconds.
		   InvokeRepeating("AppearDirtyWater",0,15);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void AppearDirtyWater(){
		
		          // Drops are placed at z 1000 and take the spawner's parent, not the spawner
		          // itself.
		          clone = Instantiate(DirtyWater,new Vector3(transform.position.x,transform.position.y,1000),DirtyWater.transform.rotation) as GameObject;
	      
		  clone.transform.parent = transform.parent;
       }
}
