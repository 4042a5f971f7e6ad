using UnityEngine;

// Tests that play a stage level built by StageScene.
public abstract class StageTest : GameTest
{
	protected static void Play(string level, int mantou)
	{
		Enter(level);
		StageScene.Build(mantou);
		Host.Step();
	}

	protected static void Hit(string name, string other) { Host.Collide(Find(name), Find(other)); }

	// Sends the first mantou home and the next ones into the bamboo, then lets two seconds pass.
	protected static void Finish(int home, int dead)
	{
		for (int i = 1; i <= home + dead; i++)
			Hit("mantou" + i, i <= home ? "wall1" : "bamboo");
		Host.Step(0.5f, 4);
	}

	protected static bool Played(string clip) { return Find("MusicManager").GetComponent<AudioSource>().oneShots.Exists(c => c.name == clip); }

	protected static int[] Stars(int chapter) { return PlayerPrefsX.GetIntArray("RecordStar_Level" + chapter); }
	protected static bool[] Locks(int chapter) { return PlayerPrefsX.GetBoolArray("RecordLock_Level" + chapter); }
}
