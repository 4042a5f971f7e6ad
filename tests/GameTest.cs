using UnityEngine;
using Xunit;

// The stand-in engine is one shared world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a new, empty world with nothing saved and the game's static state as at launch.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset("Level_Play");
		DataManage.isMusic = true;
		Back_Btn.loadedLevelName = "LevelPlay_1";
		BuyGolds.isPay1 = BuyGolds.isPay2 = BuyGolds.isPay3 = false;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	// Clicks the object named, as NGUI does, and lets a frame pass.
	protected static void Click(string name)
	{
		Host.Click(Find(name));
		Host.Step();
	}

	protected static bool Shown(string name) { return Find(name) != null; }
}
