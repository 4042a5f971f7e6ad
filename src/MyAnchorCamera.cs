using UnityEngine;

/// <summary>
/// Sits on "Main Camera". scale is screen pixels per world unit of its orthographic camera, so
/// MyUIAnchor can divide screen pixels by it to place UI at the screen's edges.
/// </summary>
public class MyAnchorCamera : MonoBehaviour {
	
	public float scale;
	
	void Awake () {
		scale = Screen.height / (2 * camera.orthographicSize);
	}
}
