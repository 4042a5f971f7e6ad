// Stand-in for the FingerGestures touch plug-in: it raises a swipe from touch input; here the host
// raises it (Host.Swipe).
using UnityEngine;

public class FingerGestures
{
	public enum SwipeDirection { Right, Left, Up, Down }

	public delegate void SwipeEventHandler(int fingerIndex, Vector2 startPos, SwipeDirection direction, float velocity);

	public static event SwipeEventHandler OnFingerSwipe;

	internal static void RaiseSwipe(Vector2 startPos, SwipeDirection direction, float velocity)
	{
		if (OnFingerSwipe != null)
			OnFingerSwipe(0, startPos, direction, velocity);
	}
}
