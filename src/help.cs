/*
 * Shows Menu and Quit buttons laid out for 540 by 960 and stretched to fit the screen, and quits
 * on Escape.
 */
using UnityEngine;

public class help : MonoBehaviour 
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
		// At 1080 by 1920 both factors are 2, so the Menu button's top lands at y 1450.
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
