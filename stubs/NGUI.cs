// Stand-in for NGUI, the UI plug-in: the UI camera's record of the object last clicked (the host
// sets it and sends OnClick / OnPress / OnDrag to that object, as NGUI does) and the sliced sprite.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public static GameObject lastHit;
}

public class UISlicedSprite : MonoBehaviour
{
	public string spriteName;
}
