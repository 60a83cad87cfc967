/*
 * Shows a game-over screen. Start reads the last score and the high score from PlayerPrefs once.
 * OnGUI then redraws them on each GUI event on a 540x960 virtual canvas, with buttons that load
 * another scene or quit.
 */
using UnityEngine;

[System.Serializable]
public class score_gameover : MonoBehaviour 
{
	public int score;
	static public float WIDTH = 540;
	static public float HEIGHT = 960;
	public int highscore;
	public GUIStyle scoreStyle;
	public GUIStyle buttonStyle;
	
	public void Start()
	{
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows zero.
        score = PlayerPrefs.GetInt("yourScore");
	    highscore = PlayerPrefs.GetInt("highScore");
	}

	public void Update () 
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{ 
			Application.Quit();
		} 
	}
	
	public void OnGUI()
	{
	    // Scales the 540x960 layout to the real screen; on 1080x1920 both factors are 2, so a rect
	    // at x=100 draws at 200.
	    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		
		GUI.Label (new Rect (20,350,430,50), "Your score:  " + score, scoreStyle);
		GUI.Label (new Rect (20,450,430,50), "High score:  " + highscore, scoreStyle);
		
		if(GUI.Button(new Rect(100,600,340,80),"Levels", buttonStyle))
		{
		   Application.LoadLevel("levels");
		}

		if(GUI.Button(new Rect(100,725,340,80),"Menu", buttonStyle))
		{
			Application.LoadLevel("menu");
		}

		if(GUI.Button(new Rect(100,850,340,80),"Quit", buttonStyle))
		{
			Application.Quit();
			Debug.Log("Quit");
		}		
		
	}
}
