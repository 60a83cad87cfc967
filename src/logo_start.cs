/*
 * Shows a logo splash screen with a one-time notice about cookies and device identifiers, then
 * moves to the menu scene. Start reads the saved note flag. OnGUI draws the logo each frame and
 * then either shows the notice window or starts a five-second wait before loading the menu.
 * Clicking Continue in the window stores the flag and loads the menu at once.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class logo_start : MonoBehaviour
{
         public Texture logo;
         
         public  Rect windowRect = new Rect(50, 50, 440, 250);
         
         public bool noteBool = false;
         
         public int note ;
         
         public  GUIStyle noteStyle;
         
         [System.NonSerialized]
         public static float WIDTH = 540;
         [System.NonSerialized]
         public static float HEIGHT = 960;
         
         // Use this for initialization
         public virtual  void Start (){
                    
                    // GetInt returns 0 when the key has never been saved, so a first launch shows
                    // the notice; values other than 0 or 1 leave noteBool at its current value.
                    note = PlayerPrefs.GetInt ("note");
				  
				  if (note ==0)
				  noteBool = false;
				  else if (note ==1)
				  noteBool =true;
				  
                     }
         
         // Update is called once per frame
         public virtual  void Update (){
                     }
         
         public virtual  void OnGUI (){
				  
				    // It is important to set the GUI scale according to the size of the screen.
                          GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1f));
				  
                          // The true argument turns on alpha blending, and 0.562f is passed as the
                          // image aspect ratio that ScaleToFit fits into the 540 by 960 area.
                          GUI.DrawTexture(new Rect(0, 0, 540, 960), logo ,  ScaleMode.ScaleToFit , true ,0.562f);
						  
						  if (noteBool == false)
                         windowRect = GUI.Window(0, windowRect, DoMyWindow, "Note");
						  else if(noteBool)
                          StartCoroutine(LoadMenuWait());
						  
                     }
         
         public virtual  void DoMyWindow (int windowID){
				  
                          GUI.Label(new Rect(50,50,340,100), "This application uses cookie and " + "device identifier to personalise ads, " + "by your continued use of this application" + " you accept such use. " , noteStyle);
						  
						  if (GUI.Button(new Rect(300, 180, 100, 40), "Continue"))
                         {
                         
                          // Saving 1 makes Start skip the notice on later launches and take the
                          // delayed path to the menu instead.
                          PlayerPrefs.SetInt("note" , 1);
                          print ("Got a click");
                          LoadMenu();
						  
						  }
						   
                     }
         
         public virtual  void LoadMenu (){
                    Application.LoadLevel ("menu");
                     }
         
         public virtual  IEnumerator LoadMenuWait (){
                    yield return new WaitForSeconds (5);
                    Application.LoadLevel ("menu");
                     }
}
