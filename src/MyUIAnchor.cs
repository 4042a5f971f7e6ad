/*
 * Pins an object's local position to a screen edge, corner or centre, then adds a fixed offset.
 * Screen pixels become local units by dividing by MyAnchorCamera.scale. The camera component comes
 * from the MainCamera-tagged object in Awake. The position is recomputed in Start and on every
 * Update, and in the editor too because of ExecuteInEditMode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MyUIAnchor : MonoBehaviour {

	public enum Anchor
	{
		UpperLeft,
		UpperCenter,
		UpperRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		LowerLeft,
		LowerCenter,
		LowerRight,
		/// <summary>
		/// The compound values end at the corner named second, so MiddleLeft_UpperLeft places the
		/// object at the upper-left corner.
		/// </summary>
		MiddleLeft_UpperLeft,
		MiddleRight_UpperRight,
		MiddleLeft_LowerLeft,
		MiddleRight_LowerRight,
	}
	public Anchor anchor;
	/// <summary>
	/// Added in local units after the anchor point is found.
	/// </summary>
	public Vector2 offset = Vector2.zero;
	public MyAnchorCamera MyAnchorCamera;

	private Transform _transform;

	private void Awake()
	{
		this._transform = this.transform;
		// Replaces any camera set in the inspector with the one on the MainCamera-tagged object.
		this.MyAnchorCamera = GameObject.FindWithTag ("MainCamera").GetComponent<MyAnchorCamera>();
	}

	private void Start()
	{
		this.UpdateTransform ();
	}

	//newui的anchorui坐标
	private void UpdateTransform()
	{
		// Without a MyAnchorCamera component the object is left where it is.
		if(MyAnchorCamera != null)
		{
			Vector3 localPosition;
			// Only z is kept from the current position; x and y are replaced.
			Vector3 posV = this._transform.localPosition;
			switch (this.anchor)
			{
			case Anchor.UpperLeft:
				// Half the screen size divided by scale, for example 1280x720 with scale 2 gives
				// (-320, 180).
				localPosition =  new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, (Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.UpperCenter:
				localPosition =  new Vector3 (0, (Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.UpperRight:
				localPosition =  new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, (Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.MiddleLeft:
				localPosition =  new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				break;
			case Anchor.MiddleCenter:
				localPosition =  new Vector3 (0, 0, posV.z);
				break;
			case Anchor.MiddleRight:
				localPosition =  new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				break;
			case Anchor.LowerLeft:
				localPosition =  new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, -(Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.LowerCenter:
				localPosition = new Vector3 (0, -(Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.LowerRight:
				localPosition =  new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, -(Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.MiddleLeft_UpperLeft:
				// Only the second assignment takes effect, which sets both x and y.
				localPosition = new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				localPosition = new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, (Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.MiddleRight_UpperRight:
				localPosition = new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				localPosition = new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, (Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.MiddleLeft_LowerLeft:
				localPosition = new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				localPosition = new Vector3 (-Screen.width / 2f / this.MyAnchorCamera.scale, -(Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			case Anchor.MiddleRight_LowerRight:
				localPosition = new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, 0, posV.z);
				localPosition = new Vector3 (Screen.width / 2f / this.MyAnchorCamera.scale, -(Screen.height / 2f) / this.MyAnchorCamera.scale, posV.z);
				break;
			default:
				// Every enum value has its own case, so this sets the centre only for values
				// outside the enum.
				localPosition =  Vector3.zero;
				break;
			} 
			this._transform.localPosition =  localPosition + new Vector3 (this.offset.x, this.offset.y, 0f);
		}

	}
	
	private void Update()
	{
		// Recomputed each frame so the anchor follows changes in screen size or scale.
		this.UpdateTransform();
	}
	
}
