/*
 * Runs one scored round: each unpaused left click casts a ray from the main camera, and the tag of
 * the object hit either adds points or costs one of the static lives, after which the score is
 * saved to PlayerPrefs. OnGUI reads the same score and life count on each GUI pass to draw the
 * HUD, and starts GameOver once life reaches zero. Pause and mute state pass through
 * Time.timeScale and the MuteAudio preference.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class score3 : MonoBehaviour {
	/*
	An integer to store our score.
	*/
	public int yourScore;
	/*
	An integer to store our hihgScore.
	*/
	public int highscore3;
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
	/// Static, so every score3 instance shares it. Update lowers it by one per czaszka hit, and
	/// OnGUI maps 3, 2 and 1 to a life texture and 0 to game over.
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
		highscore3 = PlayerPrefs.GetInt("highScore3");
		life = 3;
		// Time.timeScale is global, so a pause left at 0 from an earlier scene would otherwise
		// freeze this one.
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
				// Each tag has its own point value: ball 1, romb 3, gwiazdka 5, diamond 10,
				// diamond_red 15. For example, a romb then a diamond_red take the score from 0 to
				// 18.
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
				// A czaszka hit costs a life instead of adding points, so three such hits take
				// life from 3 to 0, which OnGUI turns into game over.
				if (hit.collider.gameObject.tag == "czaszka") {
					dead = true;
					life = life - 1;
					GameObject o6 = (GameObject)Instantiate(death, hit.point, transform.rotation);
					Destroy(o6, 2);
					deathAudio.Play();
					Destroy(hit.collider.gameObject);
				} 
			}
			saveScore();
		}
	}
	/*
	saveScore is where we use PlayerPrefs.SetInt to save our score and update the HighScore.
	*/
	public void saveScore () {
		PlayerPrefs.SetInt("yourScore3", yourScore);
		// The stored high score only rises: with highScore3 at 40, a score of 25 leaves it alone,
		// while 41 replaces it.
		if (yourScore > PlayerPrefs.GetInt("highScore3")) {
			PlayerPrefs.SetInt("highScore3", yourScore);
		}
	}
	
    public void OnGUI ()
	{	
		// Scales the fixed 540 by 960 layout to the screen. On a 1080 by 1920 screen both factors
		// are 2, so a rect at x 360 is drawn at 720.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		switch(life){
			case 3 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life1);
					 break;
			case 2 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life2);
					 break;
			case 1 : GUI.DrawTexture(new Rect(180, 200, 160 ,60), life3);
					 break;
			// OnGUI can run several times per frame, so gameoverLabel, which GameOver sets at
			// once, keeps the coroutine from starting again. A life count outside 0 to 3 draws
			// nothing.
			case 0 : if (!gameoverLabel) StartCoroutine(GameOver());
					 break;
		} 
		
		GUI.Label(new Rect(20, 130,200,50), "Score : " + yourScore, scoreStyle);
		GUI.Label(new Rect(20, 200,200,50), "Lives :  ", scoreStyle);
		
		if(gameoverLabel)GUI.Label(new Rect(0,430,540,150),"Game Over :(", messageStyle);
		
		if (GUI.Button (new Rect (360, 120, 75, 75), pauseButton, scoreStyle))
		{
			if (paused) { paused = false;} else { paused = true;}
			if (paused) { Time.timeScale = 0; } else { Time.timeScale = 1; }
		}
		
		// Reads the stored preference rather than the static mute, so the icon and
		// AudioListener.pause follow whatever the mute button last saved. The default of 1 means
		// sound plays.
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
			Application.LoadLevel("game_over3");
		}

	}
	
	/// <summary>
	/// Shows the label for two seconds of scaled time, so a pause stalls it. It then requests
	/// game_over3 and sets life back to 3 for the next round.
	/// </summary>
	public IEnumerator GameOver () {
		gameoverLabel = true;
		yield return new WaitForSeconds(2);
		gameoverLabel = false;
		Application.LoadLevel("game_over3");
		life = 3;
	}
}
