// The start: plays the engine's part for the title level "Level_Play". It builds the level's
// objects as its scene holds them for the scripts, steps frames, then clicks each object named on
// the command line in turn and prints what the game then holds.
using System;
using UnityEngine;

public static class TitleScene
{
	// The objects of "Level_Play" that the scripts look up, hold or are carried by.
	public static void Build()
	{
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		Host.Add<Camera>(camera);
		Host.Add<MyAnchorCamera>(camera);

		GameObject music = Host.Prefab("musicBK");
		AudioSource musicSource = Host.Add<AudioSource>(music, a => { a.playOnAwake = true; a.loop = true; });
		Host.Add<DontDesMusicBK>(music);
		Host.Add<DataManage>(new GameObject("DataManage"), d => d.musicBK = musicSource);

		GameObject loading = Host.Prefab("loading");
		var title = new GameObject("Title");
		Host.Child(title, "CN");
		Host.Child(title, "EN");
		var picker = new GameObject("LanguageChange");
		var languageButton = new GameObject("Language_Btn");
		Host.Add<UISlicedSprite>(languageButton);
		Host.Add<LanguageBtn>(languageButton, b => { b.LanBtn = languageButton; b.LanguageAll = picker; });
		foreach (string language in new[] { "Chinese", "English" })
			Host.Add<ChangeLanguage>(Host.Child(picker, language), c => { c.Language = picker; c.LanBtn = languageButton; c.Title = title; });

		var musicButton = new GameObject("Music_Btn");
		Host.Child(musicButton, "On");
		Host.Child(musicButton, "Off");
		var helpButton = new GameObject("Help_Btn");
		foreach (GameObject button in new[] { new GameObject("Play_Btn"), new GameObject("Setting_Btn"), musicButton, helpButton })
		{
			Host.Add<Animation>(button);
			Host.Add<Play_Btn>(button, p => { p.Music_btn = musicButton; p.Help_btn = helpButton; p.loading = loading; });
		}

		var score = new GameObject("Score");
		GameObject digits = Host.Child(score, "MyScore");
		GameObject[] digit = new GameObject[10];
		for (int i = 0; i < 10; i++)
			digit[i] = Host.Prefab("score" + i);
		Host.Add<MyUIAnchor>(score, a => a.anchor = MyUIAnchor.Anchor.UpperLeft);
		Host.Add<BugWallPoint>(score, b =>
		{
			b.MyScore = digits;
			b.Score0 = digit[0]; b.Score1 = digit[1]; b.Score2 = digit[2]; b.Score3 = digit[3]; b.Score4 = digit[4];
			b.Score5 = digit[5]; b.Score6 = digit[6]; b.Score7 = digit[7]; b.Score8 = digit[8]; b.Score9 = digit[9];
			b.movestareffect = Host.Prefab("MoveStarEffect");
		});
		new GameObject("Shop");
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Host.Reset("Level_Play");
		TitleScene.Build();
		Host.Step(0.02f, 3);
		foreach (string name in args)
		{
			GameObject clicked = GameObject.Find(name);
			bool found = clicked;
			if (found)
				Host.Click(clicked);
			// One frame: a level change happens at its end, and the next level is not built here.
			Host.Step();
			Console.WriteLine((found ? "clicked " : "no object ") + name + ": level " + Application.loadedLevelName
				+ ", language " + PlayerPrefs.GetString("LanguageName") + ", music " + (DataManage.isMusic ? "on" : "off")
				+ ", score " + PlayerPrefs.GetString("MyScore") + ", address " + (Application.openedURL ?? "none"));
		}
	}
}
