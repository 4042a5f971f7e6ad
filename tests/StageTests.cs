/*
 * Drives stage levels through the test host. Play enters a level, builds it with StageScene and
 * steps once. Each test then feeds taps, drags, contacts, button clicks and stepped time, and
 * reads back velocities, sprite-font counters, shown objects, played clips and the score. All
 * objects are found by name, so renaming a scene object breaks the lookups. Time advances only
 * through Host.Step, so every timer and delay check depends on the step sizes and counts chosen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 11 to 16: a stage played from taps, contacts, buttons and time.
public class StageTests : StageTest
{
	/// <summary>
	/// Looked up by name on every use, so it always returns the baozi of the level that is
	/// currently loaded.
	/// </summary>
	static Rigidbody Bun { get { return Find("baozi").rigidbody; } }
	// The counters are written in Update, so a frame passes before they are read.
	static string Text(string counter)
	{
		Host.Step();
		return Find(counter).GetComponent<exSpriteFont>().text;
	}

	// Screen point for a world point through the stage's camera: 960 x 640 pixels, one a unit.
	static Vector3 Screen(float x, float y) { return new Vector3(480 + x, 320 + y, 0); }

	[Fact]
	public void ATapPushesTheBunAndADragMovesAPicture()
	{
		Play("Level1_3", 3);
		// Through Screen, this press lands at world (0, 100), 100 units above the stage centre.
		Host.Press(Find("BaoZiMoveCollider"), Screen(0, 100));
		Assert.Equal(new Vector3(0, 1000, 0), Bun.velocity);
		Host.Press(Find("BaoZiMoveCollider"), Screen(-300, 0));
		// The second press changes only x to -1100 and keeps the y of 1000 from the first press.
		Assert.Equal(new Vector3(-1100, 1000, 0), Bun.velocity);

		var picture = new GameObject("Picture");
		picture.transform.position = new Vector3(50, 50, 5);
		Host.Add<DragPicture>(picture);
		// Lets the new DragPicture run a frame before any input reaches it.
		Host.Step();
		Host.Press(picture, Screen(40, 40));
		Host.Drag(picture, Screen(100, 0));
		// The press at (40, 40) leaves an offset of (10, 10) to the picture at (50, 50). Dragging
		// to (100, 0) keeps that offset, giving (110, 10), and z stays at 5.
		Assert.Equal(new Vector3(110, 10, 5), picture.transform.position);
	}

	[Fact]
	public void MantouHomeScoreAndDeadOnesCountAndTheStageEnds()
	{
		Play("Level1_3", 3);
		// Read before the hit, so the check below is a rise of one over whatever score the level
		// starts with.
		int score = Find("Score").GetComponent<BugWallPoint>().GetNowScore();
		// Held from before the stage ends, so the test can check that this same source plays again
		// afterwards.
		AudioSource music = Find("musicBK(Clone)").GetComponent<AudioSource>();
		Hit("mantou1", "wall1");
		Host.Step();
		Assert.Equal(score + 1, Find("Score").GetComponent<BugWallPoint>().GetNowScore());
		Assert.Equal("1", Text("LiveManTouCount_Text"));
		Assert.True(Find("baozi").GetComponent<exSpriteAnimation>().IsPlaying("SmileExpression"));
		Assert.True(Shown("mantoudie_youxiao(Clone)") && Shown("movestareffect(Clone)") && Shown("movestareffect2(Clone)"));
		Assert.False(Shown("mantou1"));
		Assert.True(Played("youxiaodie"));

		Hit("mantou2", "knife");
		Host.Step();
		Assert.Equal("1", Text("DieManTouCount_Text"));
		Assert.True(Shown("mantoudie_wuxiao(Clone)"));
		// The MusicManager's first child is the source that keeps playing once a mantou has died.
		Assert.True(Find("MusicManager").transform.GetChild(0).GetComponent<AudioSource>().isPlaying);

		Hit("mantou3", "wall1");
		Host.Step();
		// With three mantou, this last one ends the stage after one home and one dead, and the
		// result is a win.
		Assert.True(Shown("GameOverSuccessWindow(Clone)"));
		Assert.True(Played("win"));
		Assert.False(music.isPlaying || Find("MusicManager").transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		// Five one-second steps pass after the win before the background music is expected to play
		// again.
		Host.Step(1, 5);
		Assert.True(music.isPlaying);
	}

	/// <summary>
	/// One home and two dead wins. Three dead with none home loses. In both rows every one of the
	/// three mantou has been hit.
	/// </summary>
	[Theory]
	[InlineData(1, 2, "GameOverSuccessWindow(Clone)")]
	[InlineData(0, 3, "GameOverFailWindow(Clone)")]
	public void AThirdHomeWinsAndLessLoses(int home, int dead, string window)
	{
		Play("Level2_2", 3);
		for (int i = 1; i <= home + dead; i++)
			Hit("mantou" + i, i <= home ? "wall1" : "wheel");
		Host.Step();
		Assert.True(Shown(window));
	}

	[Fact]
	public void TheTimerCountsDownAndDecidesAtZero()
	{
		Play("Level2_2", 3);
		Hit("mantou1", "wall1");
		// Ten seconds take the counter from 60 to 50.
		Host.Step(1, 10);
		Assert.Equal("50", Text("TimeCount_Text"));
		// Fifty more seconds bring it to 0, and the single mantou home by then is enough for the
		// success window.
		Host.Step(1, 50);
		Assert.Equal("0", Text("TimeCount_Text"));
		Assert.True(Shown("GameOverSuccessWindow(Clone)"));
		Hit("mantou2", "wall1");
		Host.Step(1, 5);
		Assert.Equal("0", Text("TimeCount_Text"));
		// After time has run out, a later hit changes neither the timer nor the live count.
		Assert.Equal("1", Text("LiveManTouCount_Text"));
	}

	[Fact]
	public void PauseStopsTheTimerKnivesBunAndHitsUntilResumed()
	{
		Play("Level2_2", 3);
		Click("Pause_btn");
		Quaternion knife = Find("knife").transform.rotation;
		Host.Step(1, 3);
		// Three seconds pass while paused, and the timer still reads its starting 60.
		Assert.Equal("60", Text("TimeCount_Text"));
		Assert.Equal(knife.z, Find("knife").transform.rotation.z);
		Assert.False(Shown("BaoZiMoveCollider"));
		Assert.True(Find("Menu_btn").animation.IsPlaying("Menu_btn"));
		Hit("mantou1", "wall1");
		Host.Step();
		// A contact made during the pause is ignored, so mantou1 stays shown.
		Assert.True(Shown("mantou1"));

		Click("Pause_btn");
		Host.Step(1, 3);
		// After resuming, the same three seconds take the timer from 60 to 57.
		Assert.Equal("57", Text("TimeCount_Text"));
		Assert.NotEqual(knife.z, Find("knife").transform.rotation.z);
		Assert.True(Shown("BaoZiMoveCollider"));
		Assert.False(Find("Menu_btn").animation.IsPlaying("Menu_btn"));
		Hit("mantou1", "wall1");
		Host.Step();
		Assert.False(Shown("mantou1"));
	}

	[Fact]
	public void TheBunDiesOnBambooAndTheStageIsLostHalfASecondLater()
	{
		Play("Level2_2", 3);
		Hit("baozi", "bamboo");
		// At 0.2 s the death animation and effect are showing, but the fail window is not yet up.
		Host.Step(0.2f);
		Assert.True(Find("baozi").GetComponent<exSpriteAnimation>().IsPlaying("BaoZiDie"));
		Assert.True(Shown("baozidie(Clone)"));
		Assert.False(Shown("GameOverFailWindow(Clone)"));
		// Two more 0.2 s steps bring the total to 0.6 s, past the half second after which the
		// stage is lost.
		Host.Step(0.2f, 2);
		Assert.True(Shown("GameOverFailWindow(Clone)"));
		Assert.False(Shown("baozi"));
	}

	[Fact]
	public void AHardHitOnTheBowlAngersTheBunAndSlowsItBriefly()
	{
		Play("Level2_2", 3);
		// A speed of 800 is set before the trigger, so this counts as a hard hit.
		Bun.velocity = new Vector3(800, 0, 0);
		Host.Trigger("OnTriggerEnter", Find("collider1"), Find("bowl"));
		Assert.True(Find("baozi").GetComponent<exSpriteAnimation>().IsPlaying("AngerExpression"));
		Assert.Equal(7, Bun.drag);
		Assert.False(Bun.useGravity || Shown("BaoZiMoveCollider"));
		// Twenty steps of 0.02 s make 0.4 s. After that the drag is back to 1 and gravity and taps
		// return.
		Host.Step(0.02f, 20);
		Assert.Equal(1, Bun.drag);
		Assert.True(Bun.useGravity && Shown("BaoZiMoveCollider"));

		GameObject fan = Find("FengShan");
		// With the fan turned 90 degrees about z, its push on mantou1 comes out as (0, 10, 0).
		fan.transform.Rotate(new Vector3(0, 0, 90));
		Host.Trigger("OnTriggerStay", Find("mantou1"), fan);
		Assert.Equal(new Vector3(0, 10, 0), Find("mantou1").rigidbody.velocity);
	}

	[Fact]
	public void SoundsPlayOnlyWithMusicOn()
	{
		// Set before Play so the level starts with music off.
		DataManage.isMusic = false;
		Play("Level2_2", 1);
		Assert.False(Find("MusicManager").transform.GetChild(0).GetComponent<AudioSource>().isPlaying);
		Hit("mantou1", "wall1");
		Host.Step();
		Assert.Empty(Find("MusicManager").GetComponent<AudioSource>().oneShots);
	}

	[Fact]
	public void FastHitsCrackTheBowlAndTheThirdBreaksItButSlowOnesDoNothing()
	{
		Play("Level2_2", 3);
		tk2dAnimatedSprite bowl = Find("bowl").GetComponent<tk2dAnimatedSprite>();
		// A speed of 300 against the bowl is slow, so the clip stays at 0.
		Bun.velocity = new Vector3(300, 0, 0);
		Hit("bowl", "baozi");
		Assert.Equal(0, bowl.clipId);
		// A speed of 500 downward is fast. Each fast hit moves the clip on by one.
		Bun.velocity = new Vector3(0, -500, 0);
		Hit("bowl", "baozi");
		Assert.Equal(1, bowl.clipId);
		Hit("bowl", "baozi");
		Assert.Equal(2, bowl.clipId);
		Assert.True(Played("bowlsuibefore"));
		// At clip 2 the bowl only plays its warning sound. It stays shown through the next frame.
		Host.Step();
		Assert.True(Shown("bowl"));
		// The third fast hit breaks the bowl, and it is gone after one frame.
		Hit("bowl", "baozi");
		Host.Step();
		Assert.False(Shown("bowl"));
		Assert.True(Played("bowlsui"));
	}

	[Fact]
	public void StageButtonsGoToTheMapToggleMusicAndReplay()
	{
		Play("Level6_17", 3);
		Click("Music_btn");
		Assert.False(DataManage.isMusic || Find("musicBK(Clone)").GetComponent<AudioSource>().isPlaying);
		Assert.True(Find("Music_btn").transform.GetChild(1).gameObject.active);
		Click("Music_btn");
		Assert.True(DataManage.isMusic && Find("musicBK(Clone)").GetComponent<AudioSource>().isPlaying);
		Click("Replay_btn");
		// Replay reloads the same level name, so the camera and stage objects are built again
		// before the next clicks.
		Assert.Equal("Level6_17", Application.loadedLevelName);
		Camera();
		StageScene.Build(3);
		Host.Step();
		Click("Menu_btn");
		// The map level's number follows the chapter digit in the stage name: Level6_17 leads to
		// LevelPlay_6, and Level3_5 to LevelPlay_3.
		Assert.Equal("LevelPlay_6", Application.loadedLevelName);
		Load("Level3_5");
		StageScene.Build(3);
		Host.Step();
		Click("Menu_btn");
		Assert.Equal("LevelPlay_3", Application.loadedLevelName);
	}
}
