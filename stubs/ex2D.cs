// Stand-in for ex2D, the 2D sprite plug-in: sprite text, sprite animation, sprite size and clip
// rectangle, keeping what was set or played.
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text;
}

public class exSpriteAnimation : MonoBehaviour
{
	string playing;

	public void Play(string name) { playing = name; }
	public void Stop() { playing = null; }
	public bool IsPlaying(string name) { return name != null && playing == name; }
}

public class exSprite : MonoBehaviour
{
	public float width;
}

public class exSoftClip : MonoBehaviour
{
	public float height;
}
