/*
 * Plays the game's scenes through Driver with nothing rendered, and checks what the frames drew,
 * which scene is loaded, the values in PlayerPrefs and the objects in play. Each test starts a
 * scene by name, acts on it with clicks, taps, typing and waits, then asserts; several write
 * PlayerPrefs first so the screens have saved scores to show. Driver and PlayerPrefs are static,
 * so the quit flag, the saves and the mute state carry across scene loads within a test.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class JobTests : Play
{
	[Fact]
	public void StartScreenAsksOnceThenMovesOnByItself()
	{
		Start("logo");
		Assert.True(Shows("logo") && Shows("Note"));
		Click("Continue");
		Assert.Equal(1, PlayerPrefs.GetInt("note"));
		Assert.Equal("menu", Driver.scene);

		Start("logo");
		Assert.False(Shows("Note"));
		// The two waits bracket the logo's own move: it is still on logo after 4.9 seconds and on
		// menu by 5.1, so about five seconds at sixty frames a second.
		Wait(4.9f);
		Assert.Equal("logo", Driver.scene);
		Wait(0.2f);
		Assert.Equal("menu", Driver.scene);
	}

	[Fact]
	public void NewClearsTheSavesAndTakesANameOfTenCharactersAtMost()
	{
		PlayerPrefs.SetInt("highScore", 50);
		Start("menu");
		Click("NEW");
		Assert.True(Shows("Player name"));
		Assert.False(PlayerPrefs.HasKey("highScore"));
		Assert.False(Shows("Reset User name and all saves !!!"));
		// The name field is found by the text it shows, a single space, and needs a tap first,
		// because GUI.TextField adds Input.typed only to the field holding the keyboard; the one
		// frame after Type lets OnGUI take the letters.
		Click(" ");
		Driver.Type("ABCDEFGHIJKL");
		Driver.Frames(1);
		Click("Ok");
		Assert.Equal("menu", Driver.scene);
		Assert.False(Shows("Player name"));
		// With a limit of ten, the space already in the field plus twelve typed letters, 13
		// characters, is cut to " ABCDEFGHI", so nine letters show and J, K and L are lost.
		Assert.True(Shows("Hello   ABCDEFGHI"));
		Assert.True(Shows("Reset User name and all saves !!!"));
	}

	[Theory]
	[InlineData("menu", "Play", "levels")]
	[InlineData("menu", "Help", "help")]
	[InlineData("menu", "Credits", "credits")]
	[InlineData("help", "Menu", "menu")]
	[InlineData("credits", "Menu", "menu")]
	[InlineData("levels", "Menu", "menu")]
	[InlineData("LevelSelectShort", "Menu", "menu")]
	public void ButtonsLoadTheirScreens(string scene, string button, string loaded)
	{
		Start(scene);
		Click(button);
		Assert.Equal(loaded, Driver.scene);
	}

	[Theory]
	[InlineData("menu")]
	[InlineData("help")]
	[InlineData("credits")]
	[InlineData("levels")]
	[InlineData("LevelSelectShort")]
	[InlineData("game_over")]
	[InlineData("game_over2")]
	[InlineData("game_over3")]
	[InlineData("game_over4")]
	[InlineData("game_over5")]
	public void QuitAndEscapeEndTheProgram(string scene)
	{
		Start(scene);
		Click("Quit");
		Assert.True(Driver.quit);

		// Frames runs nothing while Driver.quit is set, so it must be cleared before the same
		// scene is tried with escape.
		Driver.quit = false;
		Start(scene);
		Driver.Escape();
		Driver.Frames(1);
		Assert.True(Driver.quit);
	}

	[Fact]
	public void LevelSelectShowsScoresAndOpensLevels()
	{
		Start("levels");
		Assert.True(Shows("1"));
		Assert.Equal(3, Count("LockImage"));
		Assert.True(Shows("niewiadoma"));
		Assert.False(Shows("Unlimited"));

		// The total adds the high scores alone, 300 + 600 + 1000 + 3000 + 7 = 4907, while Last: 5
		// and Best: 7 are level 5's yourScore and highScore.
		int[] best = { 300, 600, 1000, 3000, 7 };
		for (int level = 1; level <= 5; level++)
		{
			PlayerPrefs.SetInt("highScore" + Keys(level), best[level - 1]);
			PlayerPrefs.SetInt("yourScore" + Keys(level), level);
		}
		Start("levels");
		Assert.True(Shows("All high scores: 4907"));
		Assert.True(Shows("Last: 5") && Shows("Best: 7") && Shows("Unlimited"));
		Assert.False(Shows("LockImage") || Shows("niewiadoma"));
		for (int level = 1; level <= 5; level++)
		{
			Start("levels");
			Click(level.ToString());
			Assert.Equal("level" + level, Driver.scene);
		}
	}

	[Fact]
	public void ShortLevelSelectShowsBestScoresAndOpensFourLevels()
	{
		Start("LevelSelectShort");
		Assert.Equal(3, Count("LockImage"));

		// Only four levels take scores here: 200 + 500 + 1500 + 9 = 2209, and no fifth level is
		// drawn.
		int[] best = { 200, 500, 1500, 9 };
		for (int level = 1; level <= 4; level++)
			PlayerPrefs.SetInt("highScore" + Keys(level), best[level - 1]);
		Start("LevelSelectShort");
		Assert.True(Shows("All high scores: 2209") && Shows("1500") && Shows("Level 4"));
		Assert.False(Shows("LockImage") || Shows("5"));
		for (int level = 1; level <= 4; level++)
		{
			Start("LevelSelectShort");
			Click(level.ToString());
			Assert.Equal("level" + level, Driver.scene);
		}
	}

	[Theory, MemberData(nameof(Levels))]
	public void PlayScoresTakesLivesAndEndsTheRound(int level)
	{
		string keys = Keys(level);
		Start("level" + level);
		Logged();
		var romb = TapShape("romb");
		Assert.DoesNotContain(romb, Driver.objects);
		Assert.Equal("Score : 3", Score());
		Assert.Contains("sound scoreAudio", Logged());
		Assert.Contains(Named("bubbles(Clone)"), b => b.transform.position.z == -0.5f);
		Assert.Equal(3, PlayerPrefs.GetInt("yourScore" + keys));
		Assert.Equal(3, PlayerPrefs.GetInt("highScore" + keys));

		Assert.True(Shows("life1"));
		TapShape("czaszka");
		Assert.True(Shows("life2"));
		Assert.Contains("sound deathAudio", Logged());
		Assert.NotEmpty(Named("death(Clone)"));
		TapShape("czaszka");
		Assert.True(Shows("life3"));
		TapShape("czaszka");
		Assert.True(Shows("Game Over :("));
		Assert.False(Shows("life1") || Shows("life2") || Shows("life3"));
		Wait(1.9f);
		Assert.Equal("level" + level, Driver.scene);
		Wait(0.2f);
		Assert.Equal("game_over" + keys, Driver.scene);

		Start("level" + level);
		Assert.True(Shows("life1"));
		// quitButton is a texture button, drawn under the name of its placeholder texture, which
		// Scenes.Add names after the script's field.
		Click("quitButton");
		Assert.Equal("game_over" + keys, Driver.scene);
	}

	[Theory, MemberData(nameof(Levels))]
	public void PauseHoldsTimerSpawningAndDelays(int level)
	{
		Start("level" + level);
		Wait(1);
		Click("pauseButton");
		var timer = Timer();
		var shapes = Shapes();
		Tap(shapes[0]);
		Wait(3);
		Assert.Equal(timer, Timer());
		Assert.Equal(shapes, Shapes());
		Click("pauseButton");
		Wait(0.5f);
		Assert.NotEqual(timer, Timer());
		Assert.NotEqual(shapes, Shapes());
	}

	[Theory, MemberData(nameof(Levels))]
	public void OnePressOfMuteSwitchesTheSoundAcrossLevels(int level)
	{
		Start("level" + level);
		Assert.True(Shows("glosnik"));
		Click("mute");
		Assert.True(Shows("muteTexture"));
		Logged();
		TapShape("romb");
		Assert.DoesNotContain("sound", Logged());

		// level % 5 + 1 is the next level, wrapping 5 to 1, so the muted state must carry into a
		// different level, where one press unmutes it.
		Start("level" + (level % 5 + 1));
		Assert.True(Shows("muteTexture"));
		Click("mute");
		Assert.True(Shows("glosnik"));
		TapShape("romb");
		Assert.Contains("sound scoreAudio", Logged());

		Start("level" + level);
		Click("mute");
		Assert.True(Shows("muteTexture"));
	}

	[Fact]
	public void ShapesAppearAtTheSpawnPointsAndGoAfterTwoSeconds()
	{
		Start("level1");
		var points = Driver.objects.Where(o => o.name.StartsWith("spawn")).Select(o => o.transform.position).ToList();
		Assert.Equal(20, points.Count);
		var born = new Dictionary<GameObject, int>();
		var last = new Dictionary<GameObject, int>();
		// 240 frames are four seconds; born keeps each shape's first frame and last its latest,
		// and 9 or 10 shapes must appear within the first 120 frames, two seconds.
		for (int frame = 1; frame <= 240; frame++)
		{
			Driver.Frames(1);
			foreach (var shape in Shapes())
			{
				born.TryAdd(shape, frame);
				last[shape] = frame;
			}
		}
		Assert.InRange(born.Values.Count(frame => frame <= 120), 9, 10);
		Assert.All(born.Keys, shape => Assert.Contains(shape.transform.position, points));
		// Balls are left out, as a ball goes by its own rule, tested last; any other shape must
		// stay 118 to 120 frames, about two seconds.
		var first = born.First(b => b.Key.tag != "ball");
		Assert.InRange(last[first.Key] - first.Value, 118, 120);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	[InlineData(4)]
	public void CountdownWarnsThenEndsTheRound(int level)
	{
		// Levels 1 to 4 count down 1, 2, 5 and 10 minutes, so level 3 first reads 4:59:98; the
		// fields are minutes, seconds and hundredths without leading zeros, as the pattern below
		// checks.
		int minutes = new[] { 1, 2, 5, 10 }[level - 1];
		Start("level" + level);
		Assert.Equal((minutes - 1) + ":59:98", Timer());
		// The loop stops at the first item drawn at y 430, which must come with the timer at 0:9,
		// nine seconds left; up to 700 more frames, about 11.7 seconds, are allowed for OUT OF
		// TIME.
		while (!Driver.drawn.Any(d => d.rect.y == 430))
		{
			Assert.Matches(@"^(0|[1-9]\d*):([1-5]?\d):([1-9]?\d)$", Timer());
			Driver.Frames(1);
		}
		Assert.StartsWith("0:9:", Timer());
		Assert.True(Shows("9"));
		for (int frame = 0; frame < 700 && !Shows("OUT OF TIME :("); frame++)
			Driver.Frames(1);
		Assert.True(Shows("OUT OF TIME :("));
		Assert.StartsWith("0:0:", Timer());
		Wait(1.9f);
		Assert.Equal("level" + level, Driver.scene);
		Wait(0.2f);
		Assert.Equal("game_over" + Keys(level), Driver.scene);
	}

	[Fact]
	public void LevelFiveCountsUp()
	{
		Start("level5");
		Assert.Equal("0:0:0", Timer());
		// 65.5 seconds is 1 minute, 5 seconds and 50 hundredths, so 1:5:5x is expected; the
		// pattern also accepts 1:5:4x.
		Wait(65.5f);
		Assert.Matches(@"^1:5:[45]\d$", Timer());
	}

	[Theory, MemberData(nameof(Levels))]
	public void GameOverShowsTheLevelsScores(int level)
	{
		PlayerPrefs.SetInt("yourScore" + Keys(level), 12);
		PlayerPrefs.SetInt("highScore" + Keys(level), 40);
		Start("game_over" + Keys(level));
		Assert.True(Shows("Your score:  12") && Shows("High score:  40"));
		Click("Levels");
		Assert.Equal("levels", Driver.scene);
		Start("game_over" + Keys(level));
		Click("Menu");
		Assert.Equal("menu", Driver.scene);
	}

	[Fact]
	public void ShapesThatComeToTouchMakeBubbles()
	{
		Start("level1");
		// Up to 6000 frames, 100 seconds, run until a bubbles clone appears; each shape carries a
		// bubbles script and Driver sends a contact to both objects of the pair, which fits the
		// two clones expected at the point the two touching shapes share.
		for (int frame = 0; frame < 6000 && Named("bubbles(Clone)").Count == 0; frame++)
			Driver.Frames(1);
		var bubbles = Named("bubbles(Clone)");
		Assert.Equal(2, bubbles.Count);
		Assert.Equal(2, Shapes().Count(s => s.transform.position.Equals(bubbles[0].transform.position)));
	}

	[Fact]
	public void ABallsArrivalRemovesTheFirstBallASecondLater()
	{
		Start("level1");
		GameObject ball = null;
		for (int frame = 0; frame < 6000 && ball == null; frame++)
		{
			Driver.Frames(1);
			ball = Shapes().FirstOrDefault(s => s.tag == "ball");
		}
		Wait(0.95f);
		Assert.Contains(ball, Driver.objects);
		Wait(0.1f);
		Assert.DoesNotContain(ball, Driver.objects);
	}
}
