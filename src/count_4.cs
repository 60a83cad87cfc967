/*
 * Counts down ten minutes (600 seconds) and renders the remaining time on each GUI pass, using a
 * 540x960 layout scaled to the screen. Below ten seconds it adds a large seconds readout, and at
 * zero it shows an out-of-time message for two seconds before loading "game_over4".
 */
using UnityEngine;
using System.Collections;

public class count_4 : MonoBehaviour {

	public GUIStyle timerStyle;
	public GUIStyle monitStyle;
	public GUIStyle buttonStyle;
	public GUIStyle messageStyle;
	
	public int min1;
	public int sec1;
	public int fraction1;
	
	public float starttime1;
	public float time1;
	/// <summary>
	/// 600 seconds first displays as "10:0:0".
	/// </summary>
	public float timecount1 = 600;
	
	public bool monitTime10 = false;
	public bool outoftime = false;
	public bool gameoverLabel = false;
	
	static public float WIDTH = 540;
	static public float HEIGHT = 960;
	
	// Use this for initialization
	public void Start () {
		time1 = timecount1;
	}
	
	// Update is called once per frame
	public void Update () {
		
		time1 -= Time.deltaTime;
		SlowStart ();
		
		if (time1 < 10 && time1 > 9) {
			Debug.Log ("ten seconds left");
			monitTime10 = true;
		}
		
		if (time1 <= 0) {
			outoftime = true;
			time1 = 0;
			outoftime = false;
			gameoverLabel = true;
			StartCoroutine(GameOver ());
		}
	}
	
	public void SlowStart() {
		min1 = (int)(time1 / 60);
		sec1 = (int)(time1 % 60);
		fraction1 = (int)(time1 * 100) % 100;
	}
	
	public void OnGUI() {
		// The warning and out-of-time labels use the same rect, so they overlap when both flags
		// are set.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		
		//time remaining label
		GUI.Label(new Rect (20, 250, 100, 30), min1 + ":" + sec1 + ":" + fraction1, timerStyle);
		
		//message that time is under 10 seconds
		if (monitTime10==true)
			GUI.Label (new Rect (0,430,540,150), "" + sec1,monitStyle);
		
		//if uderOne time label if end of game
		if (gameoverLabel==true)
			GUI.Label (new Rect (0,430,540,150), "OUT OF TIME :(", messageStyle);
	}	
	
	public IEnumerator GameOver() {
		gameoverLabel = true;
		// The message stays on screen for these two seconds of scaled game time before the scene
		// loads.
		yield return new WaitForSeconds (2);
		gameoverLabel = false;
		Application.LoadLevel ("game_over4");
	}
}
