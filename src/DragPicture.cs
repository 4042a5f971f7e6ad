/*
 * Lets an object be dragged under the pointer, keeping its own z. OnPress stores the offset from
 * pointer to object, and OnDrag keeps that offset.
 */
using UnityEngine;

public class DragPicture : MonoBehaviour {

	private Camera cam;
	private Vector3 MouseWorldPoint;
	private Vector3 offset;
	void Start () 
	{
		cam = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
	}
	
	void Update () 
	{

	}

	void OnDrag(Vector2 del)
	{
		MouseWorldPoint = cam.ScreenToWorldPoint(Input.mousePosition);
		transform.position = new Vector3(MouseWorldPoint.x + offset.x,MouseWorldPoint.y + offset.y,transform.position.z);
	}
	void OnPress()
	{
		MouseWorldPoint = cam.ScreenToWorldPoint(Input.mousePosition);
		// Keeping this offset stops the object jumping so that its pivot sits on the pointer.
		offset = transform.position - MouseWorldPoint;
	}
}
