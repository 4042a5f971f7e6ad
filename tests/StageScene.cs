using UnityEngine;

// A stage level ("LevelN_M") with the objects its scripts look up, and the result windows that
// EventManager shows at its end.
public static class StageScene
{
	public static void Build(int mantou)
	{
		GameObject loading = Host.Prefab("loading");
		var music = new GameObject("MusicManager");
		Host.Add<AudioSource>(music);
		Host.Add<MusicManager>(music, m =>
		{
			m.starsound = Clip("star"); m.passlevelsound = Clip("pass"); m.youxiaodiesound = Clip("youxiaodie");
			m.baozihitplank = Clip("hitplank"); m.bowlsui = Clip("bowlsui"); m.bowlsuibefore = Clip("bowlsuibefore");
			m.shuidi = Clip("shuidi"); m.win = Clip("win"); m.fail = Clip("fail"); m.blast = Clip("blast");
			m.plankdeopdown = Clip("plankdropdown");
			m.blower = Voice(music, "blower"); m.wa = Voice(music, "wa"); m.ao = Voice(music, "ao");
			m.ohuo = Voice(music, "ohuo"); m.baozismile = Voice(music, "baozismile");
		});
		Host.Add<EventManager>(new GameObject("EventManager"), e =>
		{
			e.GameOverSuccessWindow = Window("GameOverSuccessWindow", loading);
			e.GameOverFailWindow = Window("GameOverFailWindow", loading);
			e.mantoudie_youxiao = Host.Prefab("mantoudie_youxiao");
			e.mantoudie_wuxiao = Host.Prefab("mantoudie_wuxiao");
			e.movestareffect = Host.Prefab("movestareffect");
			e.movestareffect2 = Host.Prefab("movestareffect2");
			e.baozidie = Host.Prefab("baozidie");
		});
		foreach (string counter in new[] { "TimeCount_Text", "LiveManTouCount_Text", "DieManTouCount_Text" })
			Host.Add<exSpriteFont>(new GameObject(counter));

		var bun = new GameObject("baozi") { tag = "baozi" };
		Host.Add<Rigidbody>(bun);
		Host.Add<exSpriteAnimation>(bun);
		Host.Add<DestoryManTou>(bun);
		foreach (string joint in new[] { "collider1", "collider4" })
		{
			GameObject part = Host.Child(bun, joint);
			part.tag = "baozicollider";
			Host.Add<BaoZiJointCollision>(part);
		}
		GameObject flash = Host.Child(bun, "shanguangeffect");
		Host.Add<PlayBaoZiAnim>(bun, p => p.shanguangeffect = flash);
		Host.Add<BaoZiMove>(new GameObject("BaoZiMoveCollider"));

		for (int i = 1; i <= mantou; i++)
		{
			var one = new GameObject("mantou" + i) { tag = "mantou1" };
			Host.Add<Rigidbody>(one);
			Host.Add<exSpriteAnimation>(one);
			Host.Add<DestoryManTou>(one);
			Host.Add<PlayManTouAnim>(one);
		}
		foreach (string name in new[] { "Pause_btn", "Menu_btn", "Music_btn", "Replay_btn" })
		{
			var button = new GameObject(name) { tag = name.ToLower() };
			Host.Child(button, "Shown");
			Host.Child(button, "Other");
			Host.Add<Animation>(button);
			Host.Add<GameWindowUI_Btn>(button, b => b.loading = loading);
		}
		foreach (string tag in new[] { "wall1", "bamboo", "wheel", "mantoutextpos" })
			new GameObject(tag) { tag = tag };
		Host.Add<KnifeRotate>(new GameObject("knife") { tag = "knife" });
		var bowl = new GameObject("bowl") { tag = "bowl" };
		Host.Add<tk2dAnimatedSprite>(bowl);
		Host.Add<DestoryManTou>(bowl);
		new GameObject("FengShan") { tag = "fengshan" };
		new GameObject("ScorePic");
	}

	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }

	static AudioSource Voice(GameObject parent, string name) { return Host.Add<AudioSource>(Host.Child(parent, name)); }

	// A result window: JudeStars with its star places, and the Menu, Replay and Next buttons.
	static GameObject Window(string name, GameObject loading)
	{
		GameObject window = Host.Prefab(name);
		GameObject[] places = { Host.Child(window, "starpos1"), Host.Child(window, "starpos2"), Host.Child(window, "starpos3") };
		Host.Add<JudeStars>(window, j =>
		{
			j.star1 = Host.Prefab("star1"); j.star2 = Host.Prefab("star2"); j.star3 = Host.Prefab("star3");
			j.starpos1 = places[0]; j.starpos2 = places[1]; j.starpos3 = places[2];
			j.starEffect = Host.Prefab("starEffect");
			j.OpenLevel = Host.Prefab("OpenLevel");
		});
		foreach (string button in new[] { "Menu_Btn", "Replay_Btn", "Next_Btn" })
			Host.Add<GameOverWindowUI_Btn>(Host.Child(window, button), b =>
			{
				b.paymoneywindow_level16 = Host.Prefab("paymoneywindow_level16");
				b.needstarsopennextlevel_30 = Host.Prefab("needstars30");
				b.needstarsopennextlevel_35 = Host.Prefab("needstars35");
				b.needstarsopennextlevel_40 = Host.Prefab("needstars40");
				b.loading = loading;
			});
		return window;
	}
}
