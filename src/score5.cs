/*
 * Runs a tap-to-score round. Each mouse click while not paused casts a ray from the main camera,
 * and a hit on a tagged object adds points, spawns a short-lived bubbles effect, plays a sound and
 * destroys the object. A hit on a "czaszka" object costs a life instead. After every such click
 * the score is written to PlayerPrefs and the high score there is raised if beaten. OnGUI draws a
 * 540x960 layout scaled to the screen, with the lives display and the pause, mute and quit
 * buttons; when lives reach 0 it starts GameOver, which shows a label for two seconds and then
 * loads "game_over5".
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class score5 : MonoBehaviour {
	/// <summary>
	/// Static, so the count is shared by every instance and survives scene loads; Start and
	/// GameOver put it back to 3.
	/// </summary>
	public static int life = 3;
	public int yourScore = 0;
	/// <summary>
	/// Read once in Start; saveScore updates the PlayerPrefs entry, not this field.
	/// </summary>
	public int highscore5;
	private bool dead = false;
	public GameObject bubbles;
	public GameObject death;
	public AudioSource scoreAudio;
	public AudioSource deathAudio;
	public Texture life1;
	public Texture life2;
	public Texture life3;
	/// <summary>
	/// Besides showing the label, this guards OnGUI so the GameOver coroutine starts only once
	/// while lives are 0.
	/// </summary>
	public bool gameoverLabel = false;
	public GUIStyle scoreStyle;
	public GUIStyle messageStyle;
	public GUIStyle muteStyle;
	public GUIStyle extraStyle;
	private Ray ray;
	private RaycastHit hit;
	/// <summary>
	/// Reference resolution for the GUI; every Rect in OnGUI is given in this 540x960 space.
	/// </summary>
	public static float WIDTH = 540;
	public static float HEIGHT = 960;
	public Texture glosnik;
	public Texture muteTexture;
	public bool MuteAudio;
	public static bool mute;
	public static bool pause;
	public Texture quitButton;
	public Texture pauseButton;
	public bool paused;
	public virtual void Start() {
		highscore5 = PlayerPrefs.GetInt("highScore5");
		life = 3;
		Time.timeScale = 1;
		// Same sense as the "MuteAudio" key, which defaults to 1 when missing; OnGUI plays audio
		// when it is nonzero, so true here means sound on.
		mute = PlayerPrefs.GetInt("MuteAudio", 1) != 0;
	}
	public virtual void Update() {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
		if (Input.GetMouseButtonDown(0) && !paused) {
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				// Destroy is deferred to the end of the frame, so the later tag checks still read
				// the same collider. Points per tag: ball 1, romb 3, gwiazdka 5, diamond 10,
				// diamond_red 15.
				if (hit.collider.gameObject.tag == "ball") {
					yourScore++;
					GameObject b = (GameObject)(GameObject.Instantiate(bubbles, hit.point, transform.rotation));
					Destroy(b, 2);
					scoreAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
				if (hit.collider.gameObject.tag == "romb") {
					yourScore += 3;
					GameObject b = (GameObject)(GameObject.Instantiate(bubbles, hit.point, transform.rotation));
					Destroy(b, 2);
					scoreAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
				if (hit.collider.gameObject.tag == "gwiazdka") {
					yourScore += 5;
					GameObject b = (GameObject)(GameObject.Instantiate(bubbles, hit.point, transform.rotation));
					Destroy(b, 2);
					scoreAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
				if (hit.collider.gameObject.tag == "diamond") {
					yourScore += 10;
					GameObject b = (GameObject)(GameObject.Instantiate(bubbles, hit.point, transform.rotation));
					Destroy(b, 2);
					scoreAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
				if (hit.collider.gameObject.tag == "diamond_red") {
					yourScore += 15;
					GameObject b = (GameObject)(GameObject.Instantiate(bubbles, hit.point, transform.rotation));
					Destroy(b, 2);
					scoreAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
				// Costs a life without changing the score; OnGUI notices when life reaches 0.
				if (hit.collider.gameObject.tag == "czaszka") {
					dead = true;
					life--;
					GameObject b = (GameObject)(GameObject.Instantiate(death, hit.point, transform.rotation));
					Destroy(b, 2);
					deathAudio.Play();
					GameObject.Destroy(hit.collider.gameObject);
				}
			}
			// Runs on every click outside a pause, even one that hits nothing, so the stored current
			// score always matches yourScore.
			saveScore();
		}
	}
	/// <summary>
	/// The high score moves only on a strictly greater value: with a stored high of 40, a score of
	/// 40 leaves it unchanged and 41 replaces it.
	/// </summary>
	public virtual void saveScore() {
		PlayerPrefs.SetInt("yourScore5", yourScore);
		if (yourScore > PlayerPrefs.GetInt("highScore5")) {
			PlayerPrefs.SetInt("highScore5", yourScore);
		}
	}
	public virtual void OnGUI() {
		// Scales by screen size over reference size; on a 1080x1920 screen both factors are 2, so
		// Rect(180, 200, 160, 60) draws at 360,400 and is 320x120.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		// Texture life1 is shown at three lives and life3 at one.
		if (life == 3) {
			GUI.DrawTexture(new Rect(180, 200, 160, 60), life1);
		} else {
			if (life == 2) {
				GUI.DrawTexture(new Rect(180, 200, 160, 60), life2);
			} else {
				if (life == 1) {
					GUI.DrawTexture(new Rect(180, 200, 160, 60), life3);
				} else {
					// StartCoroutine runs GameOver up to its first yield at once, so gameoverLabel
					// is already true on the next OnGUI pass and no second coroutine starts.
					if (life == 0 && !gameoverLabel) {
						StartCoroutine(GameOver());
					}
				}
			}
		}
		GUI.Label(new Rect(20, 130, 200, 50), "Score : " + yourScore, scoreStyle);
		GUI.Label(new Rect(20, 200, 200, 50), "Lives :  ", scoreStyle);
		if (gameoverLabel) {
			GUI.Label(new Rect(0, 430, 540, 150), "Game Over :(", messageStyle);
		}
		if (GUI.Button(new Rect(360, 120, 75, 75), pauseButton, scoreStyle)) {
			if (paused) {
				paused = false;
			} else {
				paused = true;
			}
			// A time scale of 0 freezes timers and physics, and Update ignores taps while paused.
			if (paused) {
				Time.timeScale = 0;
			} else {
				Time.timeScale = 1;
			}
		}
		// Read on every OnGUI pass, so a change made by the mute button takes effect on the next
		// pass.
		if (PlayerPrefs.GetInt("MuteAudio", 1) != 0) {
			GUI.DrawTexture(new Rect(460, 250, 75, 75), glosnik);
			AudioListener.pause = false;
		} else {
			GUI.DrawTexture(new Rect(460, 250, 75, 75), muteTexture);
			AudioListener.pause = true;
		}
		// Each press flips mute and stores the matching value: 0 pauses the AudioListener, 1
		// resumes it.
		if (GUI.Button(new Rect(380, 250, 175, 75), "mute", muteStyle)) {
			if (mute) {
				mute = false;
				PlayerPrefs.SetInt("MuteAudio", 0);
			} else {
				mute = true;
				PlayerPrefs.SetInt("MuteAudio", 1);
			}
		}
		// Leaves without resetting life; Start sets it back to 3 when this scene loads again.
		if (GUI.Button(new Rect(465, 120, 75, 75), quitButton, scoreStyle)) {
			Application.LoadLevel("game_over5");
		}
	}
	public virtual IEnumerator GameOver() {
		gameoverLabel = true;
		// WaitForSeconds follows scaled time, so pausing while the label is shown holds the wait
		// until time resumes.
		yield return new WaitForSeconds(2);
		gameoverLabel = false;
		Application.LoadLevel("game_over5");
		// Reset after LoadLevel because life is static and outlives the scene.
		life = 3;
	}
}
