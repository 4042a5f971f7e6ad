using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 15 and 16: a stage's scenery and its tutorials.
public class SceneryTests : StageTest
{
	static GameObject With<T>(string name, float x, float y) where T : MonoBehaviour, new()
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		Host.Add<T>(g);
		return g;
	}

	[Fact]
	public void SceneryDropsWaterHangsASpiderLeansALanternAndClearsEffects()
	{
		Play("Level4_2", 1);
		GameObject drop = Host.Prefab("DirtyWater");
		drop.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		Host.Add<Rigidbody>(drop);
		Host.Add<DirtyWaterMove>(drop);
		Host.Add<DirtyWaterDisappear>(drop, d => d.shuidiEffect = Host.Prefab("shuidiEffect"));
		var pipe = new GameObject("Pipe");
		Host.Add<DirtyWaterAppear>(Host.Child(pipe, "Spout"), a => a.DirtyWater = drop);
		GameObject spider = Host.Child(pipe, "spider"), net = Host.Child(pipe, "net"), line = Host.Child(pipe, "line");
		spider.transform.localPosition = new Vector3(0, 100, 0);
		net.transform.localPosition = new Vector3(0, 300, 0);
		Host.Add<exSoftClip>(line);
		Host.Add<SpiderMove>(pipe, s => { s.spider = spider; s.spider_line = line; s.spider_net = net; });
		GameObject lantern = With<GravitySensor>("Lantern", 0, 0);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		GameObject scroll = With<Test>("Scroll", 0, 0);
		Host.Add<Renderer>(scroll);
		GameObject plank = With<PlankCllidePlaySound>("Plank", 0, 0);
		Host.Add<Rigidbody>(plank).velocity = new Vector3(0, -150, 0);
		With<ManTouDieEffectMove>("FlyToCounter", 0, 0);
		Find("mantoutextpos").transform.position = new Vector3(100, 0, 0);
		With<ManTouDieEffectMove2>("FlyToScore", 0, 0);
		Find("ScorePic").transform.position = new Vector3(0, 60, 0);
		With<EffectDestory>("Effect1", 0, 0);
		With<EffectDes>("Effect2", 0, 0);
		With<DestoryEffect>("Effect4", 0, 0);
		Host.Step(0.05f, 2);

		GameObject water = Find("DirtyWater(Clone)");
		Assert.Equal(pipe.transform, water.transform.parent);
		Assert.Equal(1000, water.transform.position.z);
		Assert.False(water.rigidbody.useGravity);
		water.transform.localScale = new Vector3(1, 1, 1);
		Host.Step(0.05f);
		Assert.True(water.rigidbody.useGravity);
		Host.Trigger("OnTriggerEnter", water, Find("wall1"));
		Host.Step(0.05f);
		Assert.False(Shown("DirtyWater(Clone)"));
		Assert.True(Shown("shuidiEffect(Clone)") && Played("shuidi"));
		Host.Step(0.05f, 2);
		Assert.False(Shown("FlyToCounter") || Shown("FlyToScore"));

		Assert.Equal(100, line.GetComponent<exSoftClip>().height);
		Assert.True(lantern.transform.rotation.z > 0);
		Assert.Equal(new Vector2(0.5f * Time.time, 0), scroll.renderer.material.mainTextureOffset);
		Hit("Plank", "wall1");
		Assert.True(Played("plankdropdown"));

		Host.Step(1, 1);
		Assert.False(Shown("Effect1"));
		Assert.True(Shown("Effect2"));
		Host.Step(1, 1);
		Assert.False(Shown("Effect2"));
		Assert.True(Shown("Effect4"));
		Host.Step(1, 2);
		Assert.False(Shown("Effect4"));
		Host.Step(15, 1);
		Assert.True(Shown("DirtyWater(Clone)"));
	}

	[Theory]
	[InlineData(PictureCutting.CutModey.RositionY_0, 0, 0.5f)]
	[InlineData(PictureCutting.CutModey.RositionY_180, 0.5f, 0)]
	public void APictureIsCutIntoTilesEachShowingItsPart(PictureCutting.CutModey mode, float firstX, float secondX)
	{
		Enter("Level3_7");
		var picture = new GameObject("Picture");
		Host.Add<Renderer>(picture).sharedMaterial.mainTexture = new Texture { width = 200, height = 100 };
		var tiles = new GameObject("Tiles");
		Host.Add<PictureCutting>(new GameObject("Cutter"), p => { p.plane = picture; p.planeparent = tiles; p.raw = 2; p.volumn = 2; p.cutmodey = mode; });
		Host.Step();

		Assert.Equal(4, tiles.transform.GetChildCount());
		Transform first = tiles.transform.GetChild(0), last = tiles.transform.GetChild(3);
		Assert.Equal(new[] { "Item0", "Item3" }, new[] { first.name, last.name });
		Assert.Equal(new Vector3(-50, 25, 10), first.position);
		Assert.Equal(new Vector3(50, -25, 10), last.position);
		Assert.Equal(new Vector2(firstX, 0.5f), first.gameObject.renderer.material.mainTextureOffset);
		Assert.Equal(new Vector2(secondX, 0), last.gameObject.renderer.material.mainTextureOffset);
		Assert.Equal(new Vector2(0.5f, 0.5f), last.gameObject.renderer.material.mainTextureScale);
	}

	static GameObject Dialog(string name)
	{
		GameObject dialog = Host.Prefab(name);
		GameObject shadow = Host.Child(dialog, "Shadow_baozi1");
		Host.Add<Animation>(shadow);
		Host.Add<CourseManager>(Host.Child(dialog, "Hint"), c => c.Shadow_baozi1 = shadow);
		return dialog;
	}

	static void Course()
	{
		Host.Add<InstateCourse>(new GameObject("Course"), c =>
		{
			c.dialog1 = Dialog("dialog1"); c.dialog2 = Dialog("dialog2"); c.dialog3 = Dialog("dialog3");
			c.dialog4 = Dialog("dialog4"); c.dialog5 = Dialog("dialog5");
		});
		Host.Step();
	}

	[Fact]
	public void TheFirstVisitsHintRepeatsUntilATapAndItsEventsPlayTheShadows()
	{
		Enter("Level1_1");
		Course();
		Host.Step(0.5f);
		Host.Step(4);
		Assert.Equal(2, Count("dialog1(Clone)"));
		Host.Press(Find("Course"), Vector3.zero);
		Host.Step(4, 3);
		Assert.Equal(2, Count("dialog1(Clone)"));

		GameObject hint = Find("Hint");
		Host.Send(hint, "PlayShadow_baozi1");
		Assert.False(hint.active);
		Assert.True(hint.transform.parent.GetChild(0).gameObject.animation.IsPlaying("Shadow_baozi1"));
		Host.Send(Find("Hint"), "DesDialog1");
		Host.Step();
		Assert.Equal(1, Count("dialog1(Clone)"));
	}

	[Theory]
	[InlineData("Level1_1", "dialog1")]
	[InlineData("Level1_5", "dialog2")]
	[InlineData("Level3_3", "dialog3")]
	[InlineData("Level5_3", "dialog4")]
	[InlineData("Level5_4", "dialog5")]
	public void EachTutorialIsShownOnlyOnTheFirstVisit(string level, string dialog)
	{
		Enter(level);
		Course();
		Host.Step(1);
		Assert.Equal(1, Count(dialog + "(Clone)"));
		Load(level);
		Course();
		Host.Step(5);
		Assert.Equal(0, Count(dialog + "(Clone)"));
	}
}
