/*
 * Shows a four-level select screen laid out in a 540x960 virtual space. Start reads the saved best
 * scores once, totals them and sets the unlock flags. OnGUI then redraws every frame from those
 * fields, showing either a lock image or a numbered button for each level and loading the chosen
 * scene. Escape or the Quit button exits the app.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelSelectShort : MonoBehaviour
{
	public GUIStyle levelsStyle;
	public GUIStyle noteStyle;
	public GUIStyle buttonStyle;
	public GUIStyle highscoreStyle;
	public Texture2D LockImage;

	/// <summary>
	/// WIDTH and HEIGHT are the reference resolution, and every Rect in OnGUI is written in this
	/// space.
	/// </summary>
	[NonSerialized]
	public static float WIDTH;

	[NonSerialized]
	public static float HEIGHT;

	public bool loadLevel02;
	public bool loadLevel03;
	public bool loadLevel04;

	int score; int score2; int score3; int score4;

	int highscore; int highscore2; int highscore3; int highscore4;

	int allScore;
	int allHighscores;
	
	static LevelSelectShort()
	{
		WIDTH = 540;
		HEIGHT = 960;
	}
	
	public virtual void Start()
	{
		// GetInt returns 0 for a key never saved, so a fresh install shows zero scores and only
		// level 1 open.
		highscore = PlayerPrefs.GetInt("highScore");
		highscore2 = PlayerPrefs.GetInt("highScore2");
		highscore3 = PlayerPrefs.GetInt("highScore3");
		highscore4 = PlayerPrefs.GetInt("highScore4");

		allHighscores = highscore + highscore2 + highscore3 + highscore4;

		// Each level unlocks from the previous level's best score alone, not from whether that
		// level is itself unlocked. For example, highScore 250 with highScore2 0 opens level 2 but
		// keeps level 3 locked.
		if (highscore >= 200)
			loadLevel02 = true;
		else
			loadLevel02 = false;

		if (highscore2 >= 500)
			loadLevel03 = true;
		else
			loadLevel03 = false;		

		if (highscore3 >= 1500)
			loadLevel04 = true;
		else
			loadLevel04 = false;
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
		// This scales the virtual layout to the screen. On 1080x1920 the factor is 2 on both axes,
		// so a Rect at (140,250) lands at (280,500). Other aspect ratios stretch the layout
		// unevenly.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		GUI.Label(new Rect(20, 100, 500, 100), "All high scores: " + allHighscores, highscoreStyle);
		GUI.Label(new Rect(260, 250, 100, 30), "Level 1", noteStyle);
		GUI.Label(new Rect(260, 300, 100, 30), "" + highscore, noteStyle);		
		// GUI.Button returns true only on the click event, so the scene loads once per press even
		// though OnGUI runs several times a frame.
		if (GUI.Button(new Rect(140, 250, 100, 100), "1", levelsStyle))
		{
			Application.LoadLevel("level1");
		}

		GUI.Label(new Rect(260, 400, 100, 30), "Level 2", noteStyle);
		GUI.Label(new Rect(260, 450, 100, 30), "" + highscore2, noteStyle);
		// The lock image fills the same rect as the button it replaces.
		if (loadLevel02 == false)
			GUI.DrawTexture(new Rect(140, 400, 100, 100), LockImage);
		if (loadLevel02)
		{
			if (GUI.Button(new Rect(140, 400, 100, 100), "2", levelsStyle))
			{
				Application.LoadLevel("level2");
			}
		}

		GUI.Label(new Rect(260, 550, 100, 30), "Level 3", noteStyle);
		GUI.Label(new Rect(260, 600, 100, 30), "" + highscore3, noteStyle);
		if (loadLevel03)
		{
			if (GUI.Button(new Rect(140, 550, 100, 100), "3", levelsStyle))
				Application.LoadLevel("level3");
		}    
		else
			GUI.DrawTexture(new Rect(140, 550, 100, 100), LockImage);
		
		GUI.Label(new Rect(260, 700, 100, 30), "Level 4", noteStyle);
		GUI.Label(new Rect(260, 750, 100, 30), "" + highscore4, noteStyle);
		if (loadLevel04)
		{
			if (GUI.Button(new Rect(140, 700, 100, 100), "4", levelsStyle))
				Application.LoadLevel("level4");
		}
		else
			GUI.DrawTexture(new Rect(140, 700, 100, 100), LockImage);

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
