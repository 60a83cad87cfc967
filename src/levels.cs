/*
 * Shows a five-level select screen with the last and best score for each level, in a 540x960
 * virtual layout. Start reads the "yourScore" and "highScore" keys, sums the bests and derives
 * four unlock flags from fixed thresholds. OnGUI reads only these fields, so scores saved after
 * Start are not shown until Start runs again. Level 5 hides its scores and label behind the
 * niewiadoma image until it is unlocked.
 */
using System;
using UnityEngine;

[Serializable]
public class levels : MonoBehaviour
{
	public GUIStyle levelsStyle;
	public GUIStyle noteStyle;
	public GUIStyle buttonStyle;
	public GUIStyle highscoreStyle;
	public GUIStyle leaderboardStyle;
	public Texture2D LockImage;
	public Texture2D niewiadoma;

	[NonSerialized]
	public static float WIDTH;

	[NonSerialized]
	public static float HEIGHT;

	public bool loadLevel02;
	public bool loadLevel03;
	public bool loadLevel04;
	public bool loadLevel05;

	int score;
	int score2;
	int score3;
	int score4;
	int score5;

	int highscore;
	int highscore2;
	int highscore3;
	int highscore4;
	int highscore5;

	int allScore;
	int allHighscores;
	
	static levels()
	{
		WIDTH = 540;
		HEIGHT = 960;
	}
	
	public virtual void Start()
	{
		// Level 1 keys carry no suffix, and level n uses suffix n. A missing key reads as 0.
		score = PlayerPrefs.GetInt("yourScore");
		highscore = PlayerPrefs.GetInt("highScore");

		score2 = PlayerPrefs.GetInt("yourScore2");
		highscore2 = PlayerPrefs.GetInt("highScore2");

		score3 = PlayerPrefs.GetInt("yourScore3");
		highscore3 = PlayerPrefs.GetInt("highScore3");

		score4 = PlayerPrefs.GetInt("yourScore4");
		highscore4 = PlayerPrefs.GetInt("highScore4");

		score5 = PlayerPrefs.GetInt("yourScore5");
		highscore5 = PlayerPrefs.GetInt("highScore5");

		// The total includes level 5's best even while level 5 is locked and its scores are
		// hidden.
		allHighscores = highscore + highscore2 + highscore3 + highscore4 + highscore5;

		// The thresholds are 300, 600, 1000 and 3000, and each one checks only the previous
		// level's best. For example, highScore4 2999 keeps level 5 hidden even when levels 2 to 4
		// are open.
		if (highscore >= 300)
			loadLevel02 = true;
		else
			loadLevel02 = false;

		if (highscore2 >= 600)
			loadLevel03 = true;
		else
			loadLevel03 = false;

		if (highscore3 >= 1000)
			loadLevel04 = true;
		else
			loadLevel04 = false;

		if (highscore4 >= 3000)
			loadLevel05 = true;
		else
			loadLevel05 = false;
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	
	public virtual void OnGUI()
	{
		// This scales the 540x960 layout to the screen. On a 1080x1920 screen both factors are 2,
		// so the button at (140,180) draws at (280,360).
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		GUI.Label(new Rect(20, 70, 500, 100), "All high scores: " + allHighscores, highscoreStyle);
		GUI.Label(new Rect(240, 180, 100, 30), "Last: " + score, noteStyle);
		GUI.Label(new Rect(240, 220, 100, 30), "Best: " + highscore, noteStyle);
		if (GUI.Button(new Rect(140, 180, 80, 80), "1", levelsStyle))
		{
			Application.LoadLevel("level1");
		}

		GUI.Label(new Rect(240, 300, 100, 30), "Last: " + score2, noteStyle);
		GUI.Label(new Rect(240, 340, 100, 30), "Best: " + highscore2, noteStyle);
		// A locked level shows LockImage in the button's 80x80 rect while its scores stay visible.
		if (loadLevel02)
		{
			if (GUI.Button(new Rect(140, 300, 80, 80), "2", levelsStyle))
			{
				Application.LoadLevel("level2");
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(140, 300, 80, 80), LockImage);
		}

		GUI.Label(new Rect(240, 420, 100, 30), "Last: " + score3, noteStyle);
		GUI.Label(new Rect(240, 460, 100, 30), "Best: " + highscore3, noteStyle);
		if (loadLevel03)
		{
			if (GUI.Button(new Rect(140, 420, 80, 80), "3", levelsStyle))
			{
				Application.LoadLevel("level3");
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(140, 420, 80, 80), LockImage);
		}

		GUI.Label(new Rect(240, 540, 100, 30), "Last: " + score4, noteStyle);
		GUI.Label(new Rect(240, 580, 100, 30), "Best: " + highscore4, noteStyle);
		if (loadLevel04)
		{
			if (GUI.Button(new Rect(140, 540, 80, 80), "4", levelsStyle))
			{
				Application.LoadLevel("level4");
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(140, 540, 80, 80), LockImage);
		}

		// Level 5 differs from the others. When it is locked, its Last, Best and "Unlimited"
		// labels are not drawn at all, and niewiadoma replaces LockImage.
		if (loadLevel05)
		{
			GUI.Label(new Rect(240, 660, 100, 30), "Last: " + score5, noteStyle);
			GUI.Label(new Rect(240, 700, 100, 30), "Best: " + highscore5, noteStyle);
			GUI.Label(new Rect(10, 680, 100, 30), "Unlimited", noteStyle);
			if (GUI.Button(new Rect(140, 660, 80, 80), "5", levelsStyle))
			{
				Application.LoadLevel("level5");
			}
		}
		else
		{
			GUI.DrawTexture(new Rect(140, 660, 80, 80), niewiadoma);
		}

		// Menu and Quit sit at y 850, below the last level row, which ends at 740.
		if (GUI.Button(new Rect(40, 850, 200, 80), "Menu", buttonStyle))
		{
			Application.LoadLevel("menu");
		}

		if (GUI.Button(new Rect(300, 850, 200, 80), "Quit", buttonStyle))
		{
			Application.Quit();
			Debug.Log("Quit");
		}
	}
}
