using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The chapter strip "Level_Select" and a chapter's stage map "LevelPlay_N", built on the level's
// "Main Camera", with the objects their scripts look up, hold or are carried by.
public static class MapScenes
{
	/// <summary>
	/// This finds public fields only. A name the script lacks makes GetField return null, and
	/// SetValue then throws.
	/// </summary>
	static void Field(object script, string name, object value) { script.GetType().GetField(name).SetValue(script, value); }

	public static void Select()
	{
		GameObject loading = Host.Prefab("loading");
		var strip = new GameObject("Big_Level");
		var fields = new Dictionary<string, object> { { "Big_Level", strip }, { "Dot_select", new GameObject("Dot_select") } };
		for (int i = 1; i <= 6; i++)
		{
			GameObject chapter = Host.Child(strip, "Big_Level_" + i);
			// Chapters are 670 apart, which is the step the strip moves by.
			chapter.transform.localPosition = new Vector3(670 * (i - 1), 0, 1200);
			Host.Add<Animation>(chapter);
			Host.Add<SelectGame>(chapter, s => s.loading = loading);
			fields["big_Level" + i + "_Anim"] = chapter;
			fields["TextPos" + i + "_1"] = Host.Child(chapter, "TextPos" + i + "_1");
			fields["TextPos" + i + "_2"] = Host.Child(chapter, "TextPos" + i + "_2");
			((GameObject)fields["TextPos" + i + "_2"]).transform.localPosition = new Vector3(100, 0, 0);
			var dot = new GameObject("Dot" + i);
			dot.transform.position = new Vector3(40 * i, -300, 0);
			fields["Dot" + i] = dot;
		}
		for (int d = 0; d < 10; d++)
		{
			GameObject digit = Host.Prefab("star_num" + d);
			// Width 20 is the spacing that ChapterTests expects between two star digits.
			Host.Add<exSprite>(digit, e => e.width = 20);
			fields["score" + d] = digit;
		}
		var locks = Enumerable.Range(2, 5).Select(c => new GameObject("lock_big" + c)).ToList();
		foreach (GameObject l in locks)
			fields["lock" + l.name.Substring(8)] = l;
		Unlocks(locks);
		Host.Add<SelectBigLevel>(GameObject.Find("Main Camera"), s =>
		{
			foreach (var f in fields)
				Field(s, f.Key, f.Value);
		});
		Host.Add<Back_Btn>(new GameObject("Back_Btn"), b => b.loading = loading);
	}

	public static void Map(int chapter)
	{
		GameObject loading = Host.Prefab("loading");
		// Chapter 1 has 20 stages, chapter 6 has 17 and the rest have 16.
		int count = chapter == 1 ? 20 : chapter == 6 ? 17 : 16;
		var locks = new List<GameObject>();
		for (int j = 1; j <= count; j++)
		{
			var stage = new GameObject("Level_" + j);
			Host.Add<SelectLevel>(stage, s => s.loading = loading);
			GameObject star = Host.Child(stage, "star" + j), padlock = Host.Child(stage, "lock" + j);
			star.tag = "star";
			padlock.tag = "lock";
			Host.Add<exSpriteAnimation>(star);
			// Only stages 13 and up get a purchase window, as built in Unlocks.
			if (j >= 13)
				locks.Add(padlock);
		}
		Unlocks(locks);
		Host.Add<Initial>(new GameObject("Initial"));
		Host.Add<Story_Btn>(new GameObject("Story_btn"), s => s.loading = loading);
		Host.Add<Back_Btn>(new GameObject("Back_Btn"), b => b.loading = loading);
	}

	// The purchase windows that the locks open, each with its buy button and mask, and the shop.
	static void Unlocks(List<GameObject> locks)
	{
		Host.Add<AppStore>(new GameObject("AppStore"));
		GameObject buyfail = Host.Prefab("buyfail");
		var windows = new Dictionary<string, GameObject>();
		// This builds windows for chapters 2 to 6 and for stages 13 to 20, covering every map's
		// lockable stages.
		foreach (string n in Enumerable.Range(2, 5).Select(c => "biglevel" + c).Concat(Enumerable.Range(13, 8).Select(j => "level" + j)))
		{
			GameObject window = windows[n] = Host.Prefab("paymoneywindow_" + n);
			if (n.StartsWith("big"))
				Host.Add<FingerSwipeManager>(window);
			// "biglevel3" gives "paymoneybuybig3_btn" and "level13" gives "paymoneybuy13_btn".
			// Every window also has a "mask" child.
			foreach (string button in new[] { "paymoneybuy" + n.Replace("level", "") + "_btn", "mask" })
				Host.Add<PayMoney_Btn>(Host.Child(window, button), p => p.buyfail = buyfail);
		}
		foreach (GameObject l in locks)
			Host.Add<PayMoney_Btn>(l, p =>
			{
				p.buyfail = buyfail;
				foreach (var w in windows)
					Field(p, "paymoneywindow_" + w.Key, w.Value);
			});
	}
}
