using System.Linq;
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

	protected static int Count(string name) { return GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == name); }

	// Comes to a level from the title as a player does, with the save data, the score, the shop and
	// the background music kept; the level's own objects are then built by the test.
	protected static void Enter(string level)
	{
		TitleScene.Build();
		Host.Step();
		Host.Click(Find("Play_Btn"));
		Application.LoadLevel(level);
		Host.Step();
		Camera();
	}

	// Leaves the level just loaded, which gets its camera for the frame, for another level.
	protected static void Load(string level)
	{
		Camera();
		Application.LoadLevel(level);
		Host.Step();
		Camera();
	}

	protected static GameObject Camera(float size = 320)
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		Host.Add<Camera>(camera, c => c.orthographicSize = size);
		Host.Add<MyAnchorCamera>(camera);
		return camera;
	}

	protected static GameObject Tagged(string name, string tag) { return new GameObject(name) { tag = tag }; }
}
