/*
 * Draws a Menu button that loads the menu scene and a Quit button on a 540 by 960 layout, and
 * quits when Escape is pressed.
 */
using UnityEngine;

public class credits : MonoBehaviour 
{
	
	#region Public Section
	static public float WIDTH = 540;
	static public float HEIGHT = 960;
	public GUIStyle buttonStyle;
		
	public void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
	
	public void OnGUI()
	{
		// Scales the layout to the screen, so at 1080 by 1920 the Quit button spans x 200 to 880.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/WIDTH, Screen.height/HEIGHT, 1));
		
		if(GUI.Button(new Rect(100,725, 340, 80), "Menu", buttonStyle)){
			Application.LoadLevel("menu");
		}
		
		if(GUI.Button(new Rect(100,850, 340, 80), "Quit", buttonStyle)) {
			Application.Quit();
			Debug.Log("Quit");
		}
	}
	#endregion
}
