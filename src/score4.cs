using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Level 4 version of the score keeper. It uses the keys yourScore4 and highScore4 and loads
/// game_over4.
/// </summary>
[Serializable]
public class score4 : MonoBehaviour {
	/*
	An integer to store our score.
	*/
	public int yourScore;
	/*
	An integer to store our hihgScore.
	*/
	public int highscore4;
	/*
	A bool used to determine whether the Player has died or not.
	*/
	private bool dead;
	/*
	These GameObjects allow us to make particle systems for our score and death animations.
	*/
	public GameObject bubbles;
	public GameObject death;
	/*
	These AudioSources allow us to play a sound when a Player gains score or dies.
	*/
	public AudioSource scoreAudio;
	public AudioSource deathAudio;
	/*
	Textures for our different lives.
	*/
	public Texture life1;
	public Texture life2;
	public Texture life3;
	/*
	Determines whether or not to display the gameoverLabel
	*/
	public bool gameoverLabel;
    public GUIStyle scoreStyle;
	public GUIStyle messageStyle;
    public GUIStyle muteStyle;
	public GUIStyle extraStyle;
	/*
	Ray used in raycasting for the colliders.
	*/
	private Ray ray;
	private RaycastHit hit;
	
	public Texture glosnik;
	public Texture muteTexture;
	public bool MuteAudio;
	
	/// <summary>
	/// Each level class holds its own static life counter, starting at 3, which persists across
	/// scene reloads.
	/// </summary>
	public static int life = 3;
	public static bool mute;
	public static bool pause;
	
	/* SIZE */
	public static float WIDTH = 540;
	public static float HEIGHT = 960;

    public Texture quitButton;
    public Texture pauseButton;

	public bool paused;
	/*
	When the game starts, get our Highscore from PlayerPrefs.
	*/
	public void Start () {
		highscore4 = PlayerPrefs.GetInt("highScore4");
		life = 3;
		Time.timeScale = 1;
		mute = PlayerPrefs.GetInt("MuteAudio", 1) != 0;
	}
	
	public void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
		if (Input.GetMouseButtonDown (0) && !paused) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				if (hit.collider.gameObject.tag == "ball") {
					yourScore = yourScore + 1;
					GameObject o = (GameObject)Instantiate(bubbles, hit.point, transform.rotation);
					Destroy(o, 2);
					scoreAudio.Play();
					Destroy(hit.collider.gameObject);
				}
				if (hit.collider.gameObject.tag == "romb") {
					yourScore = yourScore + 3;
					GameObject o2 = (GameObject)Instantiate(bubbles, hit.point, transform.rotation);
					Destroy(o2, 2);
					scoreAudio.Play();
					Destroy(hit.collider.gameObject);
				} 	
				if (hit.collider.gameObject.tag == "gwiazdka") {
					yourScore = yourScore + 5;
					GameObject o3 = (GameObject)Instantiate(bubbles, hit.point, transform.rotation);
					Destroy(o3, 2);
					scoreAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
				if (hit.collider.gameObject.tag == "diamond") {
					yourScore = yourScore + 10;
					GameObject o4 = (GameObject)Instantiate(bubbles, hit.point, transform.rotation);
					Destroy(o4, 2);
					scoreAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
				if (hit.collider.gameObject.tag == "diamond_red") {
					yourScore = yourScore + 15;
					GameObject o5 = (GameObject)Instantiate(bubbles, hit.point, transform.rotation);
					Destroy(o5, 2);
					scoreAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
				// A skull costs one life and adds no score. The save afterwards still runs.
				if (hit.collider.gameObject.tag == "czaszka") {
					dead = true;
					life = life - 1;
					GameObject o6 = (GameObject)Instantiate(death, hit.point, transform.rotation);
					Destroy(o6, 2);
					deathAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
			}
			// This runs on every click outside a pause, hit or miss.
			saveScore();
		}
	}
	/*
	saveScore is where we use PlayerPrefs.SetInt to save our score and update the HighScore.
	*/
	public void saveScore () {
		PlayerPrefs.SetInt("yourScore4", yourScore);
		// A missing key reads as 0, so the first positive score becomes the best score.
		if (yourScore > PlayerPrefs.GetInt("highScore4")) {
			PlayerPrefs.SetInt("highScore4", yourScore);
		}
	}
	
    public void OnGUI ()
	{
		// Virtual 540 by 960 coordinates. On a 1080 by 1920 screen, the rect at x 465 is drawn at
		// x 930.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		switch(life){
			case 3 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life1);
					 break;
			case 2 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life2);
					 break;
			case 1 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life3);
					 break;
			case 0 : if (!gameoverLabel) StartCoroutine(GameOver());
					 break;
		} 
		
		GUI.Label(new Rect(20, 130,200,50), "Score : " + yourScore, scoreStyle);
		GUI.Label(new Rect(20, 200,200,50), "Lives :  ", scoreStyle);
		
		if(gameoverLabel)GUI.Label(new Rect(0,430,540,150),"Game Over :(", messageStyle);
		
		if (GUI.Button (new Rect (360, 120, 75, 75), pauseButton, scoreStyle))
		{
			if (paused) { paused = false;} else { paused = true;}
			// The paused flag flips before timeScale is chosen, so one press pauses and the next
			// press resumes.
			if (paused) { Time.timeScale = 0; } else { Time.timeScale = 1; }
		}
		
		// Only an explicit 0 pauses the AudioListener. A missing key counts as sound on.
		if (PlayerPrefs.GetInt("MuteAudio", 1) != 0){
			GUI.DrawTexture(new Rect(460,250, 75, 75), glosnik);
			AudioListener.pause = false;
		}
        else{
        	GUI.DrawTexture(new Rect(460,250, 75, 75), muteTexture);
			AudioListener.pause = true;
		}
		
		if (GUI.Button (new Rect (380, 250, 175, 75), "mute", muteStyle)) {
			if (mute) { 
					mute = false;
					PlayerPrefs.SetInt("MuteAudio", 0);
				} else { 
					mute = true;
					PlayerPrefs.SetInt("MuteAudio", 1);
				}
		}
		
		if (GUI.Button (new Rect (465, 120, 75, 75), quitButton, scoreStyle)) {
			Application.LoadLevel("game_over4");
		}
	}
	
	public IEnumerator GameOver () {
		gameoverLabel = true;
		yield return new WaitForSeconds(2);
		gameoverLabel = false;
		Application.LoadLevel("game_over4");
		// Set after LoadLevel so that the next round of this level again has three lives.
		life = 3;
	}
}
