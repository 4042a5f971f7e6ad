using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 5, 6 and 10: the chapter strip "Level_Select", entering and leaving it, and the gold packs.
public class ChapterTests : GameTest
{
	/// <summary>
	/// Chapters sit 670 apart on the strip, so chapter N is centred when the strip's x is -670 * (N
	/// - 1). For example, chapter 3 gives -1340 and chapter 6 gives -3350.
	/// </summary>
	static float Strip { get { return Find("Big_Level").transform.position.x; } }

	static void Select(string leftLevel)
	{
		// The strip opens on the chapter of the map that was left, so "LevelPlay_3" opens at
		// -1340.
		Back_Btn.loadedLevelName = leftLevel;
		Enter("Level_Select");
		MapScenes.Select();
		Host.Step();
	}

	static void Swipe(FingerGestures.SwipeDirection direction)
	{
		Host.Swipe(direction);
		// Eight frames of 0.1 s give the strip 0.8 s to finish its move before the next assert.
		Host.Step(0.1f, 8);
	}

	[Fact]
	public void TheStripOpensOnTheChapterLeftMovesBySwipesAndShowsStarTotals()
	{
		Back_Btn.loadedLevelName = "LevelPlay_3";
		Enter("Level_Select");
		// This is written before the scene is built, so the scripts find it when they start. The
		// stars add up to 3 + 3 + 3 + 2 = 11, which is shown as two "1" digits.
		PlayerPrefsX.SetIntArray("RecordStar_Level2", 3, 3, 3, 2);
		MapScenes.Select();
		Host.Step();
		Assert.Equal(-1340, Strip);
		Assert.Equal(Find("Dot3").transform.position, Find("Dot_select").transform.position);

		// Two swipes made before any frame still move the strip only one chapter, from -1340 to
		// -2010.
		Host.Swipe(FingerGestures.SwipeDirection.Right);
		Swipe(FingerGestures.SwipeDirection.Right);
		Assert.Equal(-2010, Strip);
		Assert.Equal(Find("Dot4").transform.position, Find("Dot_select").transform.position);
		Assert.True(Find("Big_Level_4").animation.IsPlaying("Big_Level"));
		Assert.False(Find("Big_Level_3").animation.IsPlaying("Big_Level"));
		Swipe(FingerGestures.SwipeDirection.Left);
		Assert.Equal(-1340, Strip);

		Transform second = Find("Big_Level_2").transform;
		var digits = Enumerable.Range(0, second.GetChildCount()).Select(i => second.GetChild(i)).Where(t => t.name.StartsWith("star_num")).ToList();
		Assert.Equal(new[] { "star_num1(Clone)", "star_num1(Clone)" }, digits.Select(t => t.name));
		// Each digit is one sprite width apart, and MapScenes gives every digit a width of 20.
		Assert.Equal(20, digits[1].position.x - digits[0].position.x);
	}

	/// <summary>
	/// A swipe past either end leaves the strip where it was: 0 for chapter 1 and -3350 for chapter
	/// 6.
	/// </summary>
	[Theory]
	[InlineData("LevelPlay_1", FingerGestures.SwipeDirection.Left, 0)]
	[InlineData("LevelPlay_6", FingerGestures.SwipeDirection.Right, -3350)]
	public void TheStripStopsAtTheFirstAndSixthChapters(string left, FingerGestures.SwipeDirection direction, float x)
	{
		Select(left);
		Swipe(direction);
		Assert.Equal(x, Strip);
	}

	/// <summary>
	/// Finishing 12 stages of chapter N opens chapter N + 1, and buy index k opens chapter k + 2.
	/// Chapter 5 done opens nothing, since chapter 6 opens only by purchase. An open value of 0
	/// means every lock stays shown.
	/// </summary>
	[Theory]
	[InlineData(1, -1, 2)]
	[InlineData(-1, 2, 4)]
	[InlineData(5, -1, 0)]
	[InlineData(-1, 4, 6)]
	public void AChapterOpensByTheStagesBeforeItOrByPurchaseAndTheSixthOnlyByPurchase(int opened, int bought, int open)
	{
		Enter("Level_Select");
		if (opened > 0)
			PlayerPrefsX.SetBoolArray("RecordLock_Level" + opened, Enumerable.Repeat(true, 12).Concat(new bool[4]).ToArray());
		var buy = new bool[10];
		if (bought >= 0)
			buy[bought] = true;
		PlayerPrefsX.SetBoolArray("PayMoneyOpenBigLevel", buy);
		MapScenes.Select();
		Host.Step();
		for (int chapter = 2; chapter <= 6; chapter++)
			Assert.Equal(chapter != open, Shown("lock_big" + chapter));
	}

	[Fact]
	public void AChapterWindowStopsSwipesUntilTheChapterIsBought()
	{
		Select("LevelPlay_1");
		Find("Score").GetComponent<BugWallPoint>().SetPoint(200);
		Click("lock_big3");
		Assert.True(Shown("paymoneywindow_biglevel3(Clone)"));
		Swipe(FingerGestures.SwipeDirection.Right);
		// While the purchase window is open, the swipe is held back and the strip stays at 0.
		Assert.Equal(0, Strip);

		Click("paymoneybuybig3_btn");
		Assert.False(Shown("paymoneywindow_biglevel3(Clone)") || Shown("lock_big3"));
		// Index 1 is chapter 3 by the k + 2 rule above, and the 200 points set earlier are all
		// spent.
		Assert.True(PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel")[1]);
		Assert.Equal(0, Find("Score").GetComponent<BugWallPoint>().GetNowScore());
		Swipe(FingerGestures.SwipeDirection.Right);
		Assert.Equal(-670, Strip);
	}

	[Fact]
	public void ChaptersOpenTheirStoryOnceThenTheirMapAndBackLeadsOut()
	{
		Select("LevelPlay_1");
		Click("Big_Level_1");
		Assert.Equal("Level_Story_1", Application.loadedLevelName);
		Assert.True(PlayerPrefsX.GetBoolArray("PlayStory")[0]);

		Load("Level_Select");
		MapScenes.Select();
		Host.Step();
		Click("Big_Level_1");
		Assert.Equal("LevelPlay_1", Application.loadedLevelName);
		Load("Level_Select");
		MapScenes.Select();
		Host.Step();
		Click("Big_Level_2");
		Assert.Equal("LevelPlay_2", Application.loadedLevelName);

		Camera();
		MapScenes.Map(2);
		Host.Step();
		Click("Back_Btn");
		Assert.Equal("Level_Select", Application.loadedLevelName);
		// The map that was left is remembered, so the strip reopens on chapter 2 at -670.
		Assert.Equal("LevelPlay_2", Back_Btn.loadedLevelName);
		Camera();
		MapScenes.Select();
		Host.Step();
		Assert.Equal(-670, Strip);

		Click("Back_Btn");
		Assert.Equal("Level_Play", Application.loadedLevelName);
		Assert.False(Shown("Score") || Shown("Shop"));
	}

	[Fact]
	public void EachGoldPackAsksTheBillingSdkAndIsAnsweredUnpaid()
	{
		Enter("Level_Select");
		YDMM billing = Host.Add<YDMM>(new GameObject("YDMMSDK"));
		foreach (BuyGolds.BuyState pack in new[] { BuyGolds.BuyState.One, BuyGolds.BuyState.Two, BuyGolds.BuyState.Three })
			Host.Add<BuyGolds>(new GameObject("Pack" + pack), b => b.m_BuyState = pack);
		Host.Step();
		Click("PackTwo");
		Assert.Equal(2, billing.count);
		// Only the pack clicked last keeps its flag, and each pack sends its own count to the
		// billing SDK.
		Assert.Equal(new[] { false, true, false }, new[] { BuyGolds.isPay1, BuyGolds.isPay2, BuyGolds.isPay3 });
		Click("PackThree");
		Assert.Equal(4, billing.count);
		Assert.Equal(new[] { false, false, true }, new[] { BuyGolds.isPay1, BuyGolds.isPay2, BuyGolds.isPay3 });
		Click("PackOne");
		Assert.Equal(1, billing.count);
		Assert.True(BuyGolds.isPay1);
		Assert.Equal(YDMM.Unpaid, billing.myResult);
	}
}
