/*
 * Tests the title level. The constructor builds the scene and steps one frame, and xUnit makes a
 * new instance for each test, so every test starts from a newly built title. Tests cover the save
 * data written on start and its survival across a reload, choosing a language, the main-menu
 * buttons and the score display. Reloads go through Application.LoadLevel, a step,
 * TitleScene.Build and another step, repeating the start sequence.
 */
using UnityEngine;
using Xunit;

// Jobs 1 to 4: the title level "Level_Play", built as the start builds it.
public class TitleTests : GameTest
{
	public TitleTests()
	{
		TitleScene.Build();
		Host.Step();
	}

	[Fact]
	public void FirstRunCreatesTheSaveDataOnceAndOneMusicObject()
	{
		// Six chapters each get 16 star entries, all zero. Each also gets 16 locks, with only the
		// first level open.
		for (int i = 1; i <= 6; i++)
		{
			Assert.Equal(new int[16], PlayerPrefsX.GetIntArray("RecordStar_Level" + i));
			bool[] locks = PlayerPrefsX.GetBoolArray("RecordLock_Level" + i);
			Assert.Equal(16, locks.Length);
			Assert.Equal(new[] { true, false }, new[] { locks[0], locks[1] });
			Assert.DoesNotContain(true, locks[1..]);
		}
		// The other saved arrays start all false or zero, with the lengths shown.
		Assert.Equal(new bool[10], PlayerPrefsX.GetBoolArray("PayMoneyOpenBigLevel"));
		Assert.Equal(new bool[4], PlayerPrefsX.GetBoolArray("SpecialLevel_1"));
		Assert.Equal(new int[4], PlayerPrefsX.GetIntArray("SpecialLevelStar_1"));
		Assert.Equal(new bool[3], PlayerPrefsX.GetBoolArray("PlayStory"));
		Assert.Equal(new bool[5], PlayerPrefsX.GetBoolArray("CourseRecord"));
		Assert.True(PlayerPrefs.HasKey("SpecialLevel") && PlayerPrefs.HasKey("SpecialLevelStar"));
		Assert.True(Find("musicBK(Clone)").GetComponent<AudioSource>().isPlaying);

		// A second start of the title keeps what was saved and the one music object.
		PlayerPrefsX.SetIntArray("RecordStar_Level2", 3, 2, 1);
		Application.LoadLevel("Level_Play");
		Host.Step();
		TitleScene.Build();
		Host.Step();
		Assert.Equal(new[] { 3, 2, 1 }, PlayerPrefsX.GetIntArray("RecordStar_Level2"));
		// Rebuilding the title must not add a second music object.
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "musicBK(Clone)");
	}

	[Fact]
	public void ChoosingALanguageSavesItAndShowsItsTitle()
	{
		GameObject picker = Find("LanguageChange"), title = Find("Title");
		// With no language saved, the picker sits at the origin, in view.
		Assert.Equal(Vector3.zero, picker.transform.position);

		Click("English");
		Assert.Equal("English", PlayerPrefs.GetString("LanguageName"));
		Assert.Equal("English", Find("Language_Btn").GetComponent<UISlicedSprite>().spriteName);
		Assert.True(title.transform.GetChild(1).gameObject.active);
		Assert.False(title.transform.GetChild(0).gameObject.active);
		// After a choice the picker moves to z -1000, and the Title's second child shows the
		// English title.
		Assert.Equal(-1000, picker.transform.position.z);

		// Clicking Language_Btn brings the picker back to the origin.
		Click("Language_Btn");
		Assert.Equal(Vector3.zero, picker.transform.position);

		var window = new GameObject("Window");
		Host.Child(window, "CN");
		Host.Child(window, "EN_Need");
		Host.Add<MyLanguage>(window);
		Host.Step();
		// English is still saved from the click above, so MyLanguage hides the first child, CN,
		// and shows the second, EN_Need.
		Assert.False(window.transform.GetChild(0).gameObject.active);
		Assert.True(window.transform.GetChild(1).gameObject.active);
	}

	[Fact]
	public void ASavedLanguageIsShownAtStartAndThePickerStaysAway()
	{
		PlayerPrefs.SetString("LanguageName", "Chinese");
		Application.LoadLevel("Level_Play");
		Host.Step();
		TitleScene.Build();
		Host.Step();
		// A saved "Chinese" keeps the picker away at start, uses the "China" sprite and shows the
		// Title's first child.
		Assert.Equal(-1000, Find("LanguageChange").transform.position.z);
		Assert.Equal("China", Find("Language_Btn").GetComponent<UISlicedSprite>().spriteName);
		Assert.True(Find("Title").transform.GetChild(0).gameObject.active);
		Assert.False(Find("Title").transform.GetChild(1).gameObject.active);
	}

	[Fact]
	public void MainMenuButtonsSlideToggleMusicHelpAndPlay()
	{
		Animation musicSlide = Find("Music_Btn").animation, helpSlide = Find("Help_Btn").animation;
		Click("Setting_Btn");
		// Setting_Btn toggles between the _1 slide-out clips and the _2 slide-back clips.
		Assert.True(musicSlide.IsPlaying("Setting_Music_btn_1") && helpSlide.IsPlaying("Setting_Help_btn_1"));
		Click("Setting_Btn");
		Assert.True(musicSlide.IsPlaying("Setting_Music_btn_2") && helpSlide.IsPlaying("Setting_Help_btn_2"));

		AudioSource music = Find("musicBK(Clone)").GetComponent<AudioSource>();
		Click("Music_Btn");
		Assert.False(DataManage.isMusic || music.isPlaying);
		Assert.True(Find("Music_Btn").transform.GetChild(1).gameObject.active);
		Click("Music_Btn");
		Assert.True(DataManage.isMusic && music.isPlaying);
		Assert.False(Find("Music_Btn").transform.GetChild(1).gameObject.active);

		Click("Help_Btn");
		// Help opens a web page, recorded here through Application.openedURL.
		Assert.Equal("http://www.gamestudio.example", Application.openedURL);

		Click("Play_Btn");
		Assert.Equal("Level_Select", Application.loadedLevelName);
		// Play loads Level_Select and keeps the score, shop and music objects while the title's
		// picker and buttons are gone.
		Assert.True(Shown("Score") && Shown("Shop") && Shown("musicBK(Clone)"));
		Assert.False(Shown("LanguageChange") || Shown("Play_Btn"));
	}

	[Fact]
	public void ScoreIsDrawnAsDigitsSavedAndAnchoredToTheLevelsCamera()
	{
		BugWallPoint score = Find("Score").GetComponent<BugWallPoint>();
		Transform digits = Find("MyScore").transform;
		Assert.Equal("0", PlayerPrefs.GetString("MyScore"));
		Assert.Equal("score0(Clone)", digits.GetChild(0).name);

		score.AddPoint("12");
		Host.Step();
		score.ReduceScore(5);
		score.AddPoint("120");
		Host.Step();
		// Adding 12, taking away 5 and adding 120 gives 127, which is saved as text.
		Assert.Equal(127, score.GetNowScore());
		Assert.Equal("127", PlayerPrefs.GetString("MyScore"));
		Assert.Equal(new[] { "score1(Clone)", "score2(Clone)", "score7(Clone)" },
			new[] { digits.GetChild(0).name, digits.GetChild(1).name, digits.GetChild(2).name });
		// One digit object for each character: 127 gives three children.
		Assert.Equal(3, digits.GetChildCount());

		// 640 pixels high through an orthographic size of 320 is one pixel a unit: the upper left
		// corner of 960 x 640 is (-480, 320); on the next level's camera of size 160, (-240, 160).
		Assert.Equal(new Vector3(-480, 320, 0), Find("Score").transform.position);
		Click("Play_Btn");
		Camera(160);
		// Two steps after the camera change let the score move to its new corner.
		Host.Step(0.02f, 2);
		Assert.Equal(new Vector3(-240, 160, 0), Find("Score").transform.position);
	}
}
