/*
 * Relays this object's trigger enter, stay and exit callbacks as public events, passing the object
 * itself and the other collider, so one handler can serve several joints and still tell which one
 * fired. Each event is raised only when it has a subscriber, so with none attached the callbacks
 * do nothing.
 */
using UnityEngine;

public class BaoZiJointCollision : MonoBehaviour {

    public delegate void EnventHandlerTriggerEnter(GameObject e, Collider c);

    public delegate void EnventHandlerTriggerExit(GameObject e, Collider c);

    public delegate void EnventHandlerTriggerStay(GameObject e, Collider c);

    public event EnventHandlerTriggerEnter JointTriggerEnter;
	
	public event EnventHandlerTriggerStay JointTriggerStay;
	
	public event EnventHandlerTriggerExit JointTriggerExit;
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	   void OnTriggerEnter(Collider other){

        if (JointTriggerEnter != null)
			{

           JointTriggerEnter(this.gameObject,other);
				}

	     }

   void OnTriggerStay(Collider other){

               if (JointTriggerStay != null)
			{

           JointTriggerStay(this.gameObject,other);
				}

}

   void OnTriggerExit(Collider other){

               if (JointTriggerExit != null)
			{

           JointTriggerExit(this.gameObject,other);
				}

}
}
