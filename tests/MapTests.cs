using System;
using UnityEngine;
using Xunit;

// Jobs 7 to 9: a chapter's stage map "LevelPlay_N", its story, and unlocking with score.
public class MapTests : GameTest
{
	static void Map(int chapter, Action saved = null)
	{
		Enter("LevelPlay_" + chapter);
		if (saved != null)
			saved();
		MapScenes.Map(chapter);
		Host.Step();
	}

	static bool Star(int stage, int stars) { return Find("star" + stage).GetComponent<exSpriteAnimation>().IsPlaying("star_small_" + stars); }
	static BugWallPoint Score { get { return Find("Score").GetComponent<BugWallPoint>(); } }
	static bool[] Locks(int chapter) { return PlayerPrefsX.GetBoolArray("RecordLock_Level" + chapter); }

	/// <summary>
	/// The record pads the given stars with zeros to the 16 stages of a chapter.
	/// </summary>
	static int[] Saved(params int[] first)
	{
		var all = new int[16];
		first.CopyTo(all, 0);
		return all;
	}

	[Fact]
	public void TheMapShowsSavedStarsOpensStagesAndEntersThem()
	{
		Map(2, () =>
		{
			PlayerPrefsX.SetIntArray("RecordStar_Level2", Saved(1, 2, 3));
			PlayerPrefsX.SetBoolArray("RecordLock_Level2", true, true, true, false, false, false, false, false, false, false, false, false, false, false, false, false);
		});
		Assert.True(Star(1, 1) && Star(2, 2) && Star(3, 3));
		Assert.False(Star(4, 1) || Star(4, 2) || Star(4, 3));
		Assert.False(Shown("lock1") || Shown("lock3"));
		Assert.True(Shown("lock4"));
		Click("Level_5");
		Assert.Equal("Level2_5", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(29, 0)]
	[InlineData(30, 1)]
	[InlineData(35, 2)]
	[InlineData(40, 3)]
	public void StarTotalsOpenStagesThirteenToFifteen(int total, int opened)
	{
		// Nine stages of 3 stars make 27, and stage 10 carries the rest. Totals of 30, 35 and 40
		// each open one more of stages 13, 14 and 15, while stage 16 stays locked in every case.
		Map(4, () => PlayerPrefsX.SetIntArray("RecordStar_Level4", Saved(3, 3, 3, 3, 3, 3, 3, 3, 3, total - 27)));
		for (int stage = 13; stage <= 16; stage++)
		{
			// The lock record is indexed by stage - 1 and is true for an open stage.
			Assert.Equal(stage - 12 <= opened, Locks(4)[stage - 1]);
			Assert.Equal(stage - 12 > opened, Shown("lock" + stage));
		}
	}

	[Fact]
	public void SpecialStagesShowTheirOwnStarsAndLocksAndOpen()
	{
		Map(1, () =>
		{
			// Chapter 1's special stages 17 to 20 take indices 0 to 3, so index 1 is stage 18.
			PlayerPrefsX.SetIntArray("SpecialLevelStar_1", 0, 2, 0, 0);
			PlayerPrefsX.SetBoolArray("SpecialLevel_1", false, true, false, false);
		});
		Assert.True(Star(18, 2));
		Assert.False(Shown("lock18"));
		Assert.True(Shown("lock17") && Shown("lock20"));
		Click("Level_20");
		Assert.Equal("Level1_20", Application.loadedLevelName);

		// Chapter 6's single special stage, 17, is kept under plain int keys rather than arrays.
		PlayerPrefs.SetInt("SpecialLevelStar", 3);
		PlayerPrefs.SetInt("SpecialLevel", 1);
		Load("LevelPlay_6");
		MapScenes.Map(6);
		Host.Step();
		Assert.True(Star(17, 3));
		Assert.False(Shown("lock17"));
		Click("Level_17");
		Assert.Equal("Level6_17", Application.loadedLevelName);
	}

	[Fact]
	public void TheStoryOpensFromTheMapAddsItsFramesAndLeadsBack()
	{
		Map(3);
		Click("Story_btn");
		Assert.Equal("Level_Story_3", Application.loadedLevelName);
		Camera();
		Host.Add<Story_Btn>(new GameObject("Continu_btn"), s => s.loading = Host.Prefab("loading"));
		StoryAnim story = Host.Add<StoryAnim>(new GameObject("Story"), s =>
		{
			s.Story2 = Host.Prefab("Story2"); s.Story3 = Host.Prefab("Story3"); s.Story4 = Host.Prefab("Story4");
		});
		Host.Step();
		foreach (string frame in new[] { "Story2", "Story3", "Story4" })
		{
			Host.Send(story.gameObject, "Play" + frame + "Anim");
			Assert.Equal(new Vector3(1000, 1000, 1000), Find(frame + "(Clone)").transform.position);
		}
		Click("Continu_btn");
		Assert.Equal("LevelPlay_3", Application.loadedLevelName);
	}

	[Fact]
	public void ALockOpensItsWindowAndScoreBuysTheStage()
	{
		Map(2);
		// The stage 13 purchase spends all 100 points.
		Score.SetPoint(100);
		Click("lock13");
		Assert.True(Shown("paymoneywindow_level13(Clone)"));
		Click("paymoneybuy13_btn");
		Assert.Equal(0, Score.GetNowScore());
		Assert.True(Locks(2)[12]);
		Assert.False(Shown("lock13") || Shown("paymoneywindow_level13(Clone)"));

		Click("lock14");
		// The mask closes the window without buying.
		Click("mask");
		Assert.False(Shown("paymoneywindow_level14(Clone)"));

		var shop = new GameObject("ShopAll");
		shop.transform.position = new Vector3(500, 7, 0);
		foreach (CloseUI.MyState state in new[] { CloseUI.MyState.Close, CloseUI.MyState.Open, CloseUI.MyState.OpenFind })
			Host.Add<CloseUI>(new GameObject(state.ToString()), c => { c.m_MyState = state; c.MyWindow = shop; });
		Host.Step();
		Click("OpenFind");
		// Only x moves: "OpenFind" and "Open" set it to 0, "Close" sets it to 9999, and y stays 7.
		Assert.Equal(new Vector3(0, 7, 0), shop.transform.position);
		Click("Close");
		Assert.Equal(9999, shop.transform.position.x);
		Click("Open");
		Assert.Equal(0, shop.transform.position.x);
	}

	/// <summary>
	/// Stage 15 costs 120 and stage 14 costs 110, so 109 is one point short. On Windows, stage 16's
	/// price of 200 never applies and the 500 points stay untouched.
	/// </summary>
	[Theory]
	[InlineData(15, 120, 120, true)]
	[InlineData(14, 110, 109, true)]
	[InlineData(16, 200, 500, false)]
	public void ABuySpendsThePriceOnlyWhenMetAndOnlyOnAndroid(int stage, int price, int score, bool android)
	{
		Map(2);
		if (!android)
			Application.platform = RuntimePlatform.WindowsPlayer;
		Score.SetPoint(score);
		// The waiting mask exists beforehand and must disappear only when the buy is refused.
		new GameObject("paymoneywaittingmask(Clone)");
		Click("lock" + stage);
		Click("paymoneybuy" + stage + "_btn");
		bool bought = android && score >= price, refused = android && !bought;
		Assert.Equal(bought, Locks(2)[stage - 1]);
		Assert.Equal(bought ? score - price : score, Score.GetNowScore());
		Assert.Equal(refused, Shown("buyfail(Clone)"));
		Assert.Equal(!refused, Shown("paymoneywaittingmask(Clone)"));
		Assert.False(Shown("paymoneywindow_level" + stage + "(Clone)"));
	}

	[Theory]
	[InlineData(1, 18)]
	[InlineData(6, 17)]
	public void ASpecialStageBoughtIsRecordedInItsOwnRecord(int chapter, int stage)
	{
		Map(chapter);
		Score.SetPoint(200);
		Click("lock" + stage);
		Click("paymoneybuy" + stage + "_btn");
		Assert.False(Shown("lock" + stage));
		if (chapter == 1)
			Assert.Equal(new[] { false, true, false, false }, PlayerPrefsX.GetBoolArray("SpecialLevel_1"));
		else
			Assert.Equal(1, PlayerPrefs.GetInt("SpecialLevel"));
		// A special stage bought must not be written to the normal lock record beyond index 0.
		Assert.DoesNotContain(true, Locks(chapter)[1..]);
	}
}
