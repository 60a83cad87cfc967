/*
 * Displays the "yourScore4" and "highScore4" PlayerPrefs values, read once in Start. Each OnGUI
 * call scales a fixed 540x960 layout and draws them with buttons to the levels scene, the menu
 * scene, or quit.
 */
using UnityEngine;

[System.Serializable]
public class score_gameover4 : MonoBehaviour 
{
	public int score4;
	static public float WIDTH = 540;
	static public float HEIGHT = 960;
	public int highscore4;
	public GUIStyle scoreStyle;
	public GUIStyle buttonStyle;
	
	public void Start()
	{
        score4 = PlayerPrefs.GetInt("yourScore4");
	    highscore4 = PlayerPrefs.GetInt("highScore4");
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
	    // On a 720x1280 screen, 720/540 and 1280/960 both give about 1.333, keeping proportions.
	    GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		
		GUI.Label (new Rect (20,350,430,50), "Your score:  " + score4, scoreStyle);
		GUI.Label (new Rect (20,450,430,50), "High score:  " + highscore4, scoreStyle);
		
		// GUI.Button returns true only in the event where the click completes, so the load runs
		// once per press.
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
