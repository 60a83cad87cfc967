using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Per-level score keeper for this level. It reads taps, adds points, removes lives, saves the last
/// and best score under keys ending in 2, and draws the HUD in a 540 by 960 virtual layout.
/// </summary>
[Serializable]
public class score2 : MonoBehaviour {
	/*
	An integer to store our score.
	*/
	public int yourScore;
	/*
	An integer to store our hihgScore.
	*/
	public int highscore2;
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
	/// Static, so the count is shared by every instance and survives scene loads. It is put back to
	/// 3 in Start and at the end of GameOver.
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
		highscore2 = PlayerPrefs.GetInt("highScore2");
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
					// Each tag check is independent. One tap matches at most one tag, so it adds
					// 1, 3, 5, 10 or 15 points, or costs one life.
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
				if (hit.collider.gameObject.tag == "czaszka") {
					dead = true;
					life = life - 1;
					GameObject o6 = (GameObject)Instantiate(death, hit.point, transform.rotation);
					Destroy(o6, 2);
					deathAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
			}
			// This saves on every click outside a pause, even when nothing was hit, so yourScore2
			// always holds the current score.
			saveScore();
		}
	}
	/*
	saveScore is where we use PlayerPrefs.SetInt to save our score and update the HighScore.
	*/
	public void saveScore () {
		PlayerPrefs.SetInt("yourScore2", yourScore);
		// The best score only rises. A missing key reads as 0, so any positive score becomes the
		// first best score.
		if (yourScore > PlayerPrefs.GetInt("highScore2")) {
			PlayerPrefs.SetInt("highScore2", yourScore);
		}
	}
	
    public void OnGUI ()
	{
		// Scales every GUI rect from the 540 by 960 layout to the real screen. For example, on a
		// 1080 by 1920 screen each rect is drawn at twice its size.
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
			// This toggles paused. A timeScale of 0 also stops WaitForSeconds, so GameOver cannot
			// finish while the game is paused.
			if (paused) { paused = false;} else { paused = true;}
			if (paused) { Time.timeScale = 0; } else { Time.timeScale = 1; }
		}
		
		// A missing key reads as 1, so sound is on by default. Only a stored 0 pauses the
		// AudioListener.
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
			Application.LoadLevel("game_over2");
		}
	}
	
	public IEnumerator GameOver () {
		gameoverLabel = true;
		yield return new WaitForSeconds(2);
		gameoverLabel = false;
		Application.LoadLevel("game_over2");
		// This runs after LoadLevel has been requested, so the next play starts with three lives
		// again.
		life = 3;
	}
}
