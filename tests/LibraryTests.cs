using UnityEngine;
using Xunit;

// Jobs 18 and 19: MyRandom and PlayerPrefsX, called as the game calls them.
public class LibraryTests : GameTest
{
	[Fact]
	public void MyRandomGivesNumbersInTheirBounds()
	{
		MyRandom.RandSeed();
		long below = MyRandom.Next(50), between = MyRandom.Next(10, 20);
		Assert.InRange(below, 0, 49);
		Assert.InRange(between, 10, 19);
		double fraction = MyRandom.NextDouble();
		Assert.InRange(fraction, 0.0, 1.0);
		var buffer = new byte[8];
		MyRandom.NextBytes(buffer);
		// The bound checked here is below 255, so no byte may be 255.
		Assert.All(buffer, b => Assert.True(b < 255));

		MyRandom.RandSeed(1234);
		Assert.Equal(27, MyRandom.Next(100));
		Assert.Equal(12, MyRandom.Next(10, 20));

		var culture = System.Globalization.CultureInfo.CurrentCulture;
		// A culture with a comma decimal must not change the value. The old culture is restored in
		// finally so that other tests keep theirs.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		// Seeding again with 1234 must repeat the same sequence.
		MyRandom.RandSeed(1234);
		try { Assert.Equal(0.152, MyRandom.NextDouble()); }
		finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void MyRandomKeepsTheMiddleDigitsAsTheNextSeed()
	{
		MyRandom.RandSeed(1234);
		Assert.Equal(227, MyRandom.Next());
		Assert.Equal(152, MyRandom.Next());
	}

	[Fact]
	public void MyRandomAnswersBadBoundsWithMinusOne()
	{
		MyRandom.RandSeed(1234);
		Assert.Equal(-1, MyRandom.Next(-1));
		Assert.Equal(-1, MyRandom.Next(-1, 5));
		Assert.Equal(-1, MyRandom.Next(6, 5));
		// Calls with bad bounds draw nothing, so the first draw after seeding is still 227.
		Assert.Equal(227, MyRandom.Next());
	}

	[Fact]
	public void PlayerPrefsXReadsBackWhatItSaved()
	{
		Assert.True(PlayerPrefsX.SetBoolArray("b", true, false, true));
		PlayerPrefsX.SetIntArray("i", 3, -1, 40);
		PlayerPrefsX.SetFloatArray("f", 0.5f, -2f);
		PlayerPrefsX.SetStringArray("s", "a b", "c");
		PlayerPrefsX.SetStringArray("t", ',', "x", "y", "z");
		PlayerPrefsX.SetVector3("v", new Vector3(1, -2, 3.5f));
		Assert.Equal(new[] { true, false, true }, PlayerPrefsX.GetBoolArray("b"));
		Assert.Equal(new[] { 3, -1, 40 }, PlayerPrefsX.GetIntArray("i", 0, 9));
		Assert.Equal(new[] { 0.5f, -2f }, PlayerPrefsX.GetFloatArray("f"));
		Assert.Equal(new[] { "a b", "c" }, PlayerPrefsX.GetStringArray("s"));
		Assert.Equal(new[] { "x", "y", "z" }, PlayerPrefsX.GetStringArray("t", ','));
		Assert.Equal(new Vector3(1, -2, 3.5f), PlayerPrefsX.GetVector3("v"));
	}

	[Fact]
	public void PlayerPrefsXGivesDefaultsWhenNothingIsSaved()
	{
		// An empty array is not saved: the call returns false and no key is written.
		Assert.False(PlayerPrefsX.SetIntArray("empty"));
		Assert.False(PlayerPrefs.HasKey("empty"));
		Assert.Empty(PlayerPrefsX.GetIntArray("empty"));
		Assert.Empty(PlayerPrefsX.GetBoolArray("none"));
		Assert.Equal(new[] { true, true }, PlayerPrefsX.GetBoolArray("none", true, 2));
		Assert.Equal(new[] { 1.5f }, PlayerPrefsX.GetFloatArray("none", 1.5f, 1));
		Assert.Equal(new[] { "-", "-" }, PlayerPrefsX.GetStringArray("none", "-", 2));
		Assert.Equal(Vector3.zero, PlayerPrefsX.GetVector3("none"));
	}
}
