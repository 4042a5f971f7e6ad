/*
 * Shows or hides a window by moving it along x. Close sends MyWindow to x 9999, Open returns it to
 * x 0, and OpenFind moves the object named "ShopAll" to x 0 instead.
 */
using UnityEngine;

public class CloseUI : MonoBehaviour {
	
	public GameObject MyWindow;//当前窗口
	
	public enum MyState
	{
		Close,//关闭当前窗口
		Open,//打开当前窗口
		OpenFind,//开通可以使用的窗口
	}
	
	public MyState m_MyState;
	
	private void OnClick()
	{
		switch(m_MyState)
		{
			case MyState.Close:
				MyWindow.transform.position = new Vector3(9999,MyWindow.transform.position.y,MyWindow.transform.position.z);
				break;
			case MyState.Open:
				MyWindow.transform.position = new Vector3(0,MyWindow.transform.position.y,MyWindow.transform.position.z);
				break;
			case MyState.OpenFind:
				GameObject temp = GameObject.Find("ShopAll");
				temp.transform.position = new Vector3(0,temp.transform.position.y,temp.transform.position.z);
				break;
			default:
			break;
		}
	}
}
