// Stand-in for 2D Toolkit's animated sprite, keeping the clip last played.
using UnityEngine;

public class tk2dAnimatedSprite : MonoBehaviour
{
	public int clipId { get; private set; }

	public void Play(int clipId) { this.clipId = clipId; }
}
