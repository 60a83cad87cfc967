/*
 * Tests the level rules by setting PlayerPrefs keys, loading a scene through Driver and checking
 * what is drawn, stored or removed after taps and waits. Each test relies on the Play constructor
 * to clear preferences and reset time scale and pause first. Scenes and shapes are reached only
 * through the helpers in Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on, and the mended slips of the level scripts.
public class RuleTests : Play
{
	/// <summary>
	/// Each pair of rows sets the previous level's best one point under and then exactly at the
	/// threshold. For example, 299 in highScore draws no "2" button in levels, and 300 draws it.
	/// </summary>
	[Theory]
	[InlineData("levels", "highScore", 299, "2", false)]
	[InlineData("levels", "highScore", 300, "2", true)]
	[InlineData("levels", "highScore2", 599, "3", false)]
	[InlineData("levels", "highScore2", 600, "3", true)]
	[InlineData("levels", "highScore3", 999, "4", false)]
	[InlineData("levels", "highScore3", 1000, "4", true)]
	[InlineData("levels", "highScore4", 2999, "5", false)]
	[InlineData("levels", "highScore4", 3000, "5", true)]
	[InlineData("LevelSelectShort", "highScore", 199, "2", false)]
	[InlineData("LevelSelectShort", "highScore", 200, "2", true)]
	[InlineData("LevelSelectShort", "highScore2", 499, "3", false)]
	[InlineData("LevelSelectShort", "highScore2", 500, "3", true)]
	[InlineData("LevelSelectShort", "highScore3", 1499, "4", false)]
	[InlineData("LevelSelectShort", "highScore3", 1500, "4", true)]
	public void ALevelOpensAtThePreviousLevelsThreshold(string scene, string key, int best, string level, bool opens)
	{
		PlayerPrefs.SetInt(key, best);
		Start(scene);
		Assert.Equal(opens, Driver.drawn.Any(d => d.kind == "button" && d.text == level));
	}

	[Theory, MemberData(nameof(Levels))]
	public void EachTagHasItsPointsAndTheBestIsKeptUnlessBeaten(int level)
	{
		PlayerPrefs.SetInt("highScore" + Keys(level), 34);
		Start("level" + level);
		int total = 0;
		// The tags give 1, 3, 5, 10 and 15 points, so the five taps total 34.
		foreach (var (tag, points) in new[] { ("ball", 1), ("romb", 3), ("gwiazdka", 5), ("diamond", 10), ("diamond_red", 15) })
		{
			TapShape(tag);
			total += points;
			Assert.Equal("Score : " + total, Score());
			Assert.Equal(total, PlayerPrefs.GetInt("yourScore" + Keys(level)));
		}
		// A score of 34 only ties the stored best of 34, so the best is unchanged; the extra ball
		// makes 35, which beats it and is saved.
		Assert.Equal(34, PlayerPrefs.GetInt("highScore" + Keys(level)));
		TapShape("ball");
		Assert.Equal(35, PlayerPrefs.GetInt("highScore" + Keys(level)));
	}

	[Fact]
	public void ANoteOtherThanZeroOrOneShowsTheNoticeAgain()
	{
		PlayerPrefs.SetInt("note", 2);
		Start("logo");
		Assert.True(Shows("Note"));
		Wait(5.1f);
		Assert.Equal("logo", Driver.scene);
	}

	[Fact]
	public void ATapOnNothingSavesTheScoreAndChangesNothingElse()
	{
		Start("level1");
		TapShape("romb");
		// Freezing time keeps spawns and motion still, so the shape and drawn lists can be
		// compared after the tap. Clearing preferences then shows that the tap itself writes both
		// score keys.
		Time.timeScale = 0;
		PlayerPrefs.DeleteAll();
		var shapes = Shapes();
		var drawn = Driver.drawn.ToList();
		Logged();
		Driver.Tap(500, 940);
		Driver.Frames(1);
		Assert.Equal(3, PlayerPrefs.GetInt("yourScore"));
		Assert.Equal(3, PlayerPrefs.GetInt("highScore"));
		Assert.Equal(shapes, Shapes());
		Assert.Equal(drawn, Driver.drawn);
		Assert.Equal("", Logged());
	}

	[Theory, MemberData(nameof(Levels))]
	public void TheTappedShapeIsTheOneThatGoes(int level)
	{
		Start("level" + level);
		GameObject tapped = null;
		for (int frame = 0; frame < 6000 && tapped == null; frame++)
		{
			Driver.Frames(1);
			var shapes = Shapes();
			// This picks the newest non-ball shape whose name an earlier shape shares and which is
			// first at its position, so a tap lands on it and not on the older one.
			tapped = shapes.LastOrDefault(s => s.tag != "ball" && shapes.First(o => o.name == s.name) != s
				&& shapes.First(o => o.transform.position.Equals(s.transform.position)) == s);
		}
		var older = Shapes().First(s => s.name == tapped.name);
		Tap(tapped);
		Assert.DoesNotContain(tapped, Driver.objects);
		Assert.Contains(older, Driver.objects);
	}

	[Theory, MemberData(nameof(Levels))]
	public void ANewRoundStartsWithThreeLivesAndTimeRunning(int level)
	{
		Start("level" + level);
		TapShape("czaszka");
		Assert.True(Shows("life2"));
		// Quitting mid-round after the skull tap, and later quitting from pause, must not carry
		// the life image or the stopped timer into the next round.
		Click("quitButton");
		Start("level" + level);
		Assert.True(Shows("life1"));

		Click("pauseButton");
		Click("quitButton");
		Start("level" + level);
		var timer = Timer();
		Wait(0.5f);
		Assert.NotEqual(timer, Timer());
	}
}
