/*
 * Shows the time elapsed since Start, counting up as minutes:seconds:hundredths in a label scaled
 * from a 540x960 reference layout.
 */
using UnityEngine;

public class count_1_min : MonoBehaviour
{
	public GUIStyle timerStyle;
	public int min1;
	public int sec1;
	public int fraction1;
	
	public float starttime1;
	public float time1;
	
	static public float WIDTH = 540;
	static public float HEIGHT = 960;

	// Use this for initialization
	public void Start () {
		starttime1 = Time.time;	
	}
	
	// Update is called once per frame
	public void Update () {
		SlowStart ();
	}
	
	public void SlowStart() {
		// Measured from the Time.time captured in Start, so 130.25 seconds later this gives
		// 2:10:25.
		time1 = Time.time - starttime1;
		min1 = (int)(time1 / 60);
		sec1 = (int)(time1 % 60);
		fraction1 = (int)(time1 * 100) % 100;
	}
	
	public void OnGUI() {
		// Scales every GUI coordinate so the fixed rects fit any screen size.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / WIDTH, Screen.height / HEIGHT, 1));
		GUI.Label(new Rect (400, 90, 100, 30), min1 + ":" + sec1 + ":" + fraction1, timerStyle);
	}
}
