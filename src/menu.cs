/*
 * Runs the main menu: each OnGUI pass scales the layout from a 540 by 960 design to the screen,
 * greets the saved player name and offers buttons that load the levels, help and credits scenes or
 * quit. The NEW button wipes every saved preference and opens a window for a name of up to ten
 * characters. Ok stores that name under PlayerName and reloads this scene, so the greeting shows
 * it.
 */
using UnityEngine;

[System.Serializable]
public class menu : MonoBehaviour
{
         
         public  GUIStyle buttonStyle;
         
         public  GUIStyle noteStyle;
         
         public  GUIStyle labelStyle;
         
         public  GUIStyle nameStyle;
         
         public  GUIStyle scoreStyle;
         
         public string PlayerName = " ";
         
         public string NewName = " ";
         
         public  Rect windowRect = new Rect(150, 150, 350, 150);
         
         public bool drawWindow = false;
         
         [System.NonSerialized]
         public static float WIDTH = 540;
         [System.NonSerialized]
         public static float HEIGHT = 960;
         
         public int highscore ;
         
         // Use this for initialization
         public virtual  void Start (){
		 
                     }
         
         // Update is called once per frame
         public virtual void Update ()
         {
		  
		      if(Input.GetKeyDown(KeyCode.Escape))
		         { Application.Quit(); }
		 }
         
         public virtual  void OnGUI (){
				  
				    // It is important to set the GUI scale according to the size of the screen.
                          GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1f));
						  
                          //Buttons to load a scene or quit the Application.
			   if( GUI.Button(new Rect(20,170,200,80), "NEW", buttonStyle) ){
               drawWindow = true;
								
								// DeleteAll clears every key, including highScore, MuteAudio and
								// note, so the logo scene shows its notice again and the score
								// scene falls back to its defaults.
								PlayerPrefs.DeleteAll();
								
							   }
							   
				// The warning appears only while a PlayerName key exists, so it disappears after
				// NEW clears it and comes back once Ok saves a new name.
				if (PlayerPrefs.HasKey("PlayerName"))
				 GUI.Label(new Rect(100,250,300,50), "Reset User name and all saves !!!", noteStyle);
				 
                          
				  if (drawWindow)
                        	windowRect = GUI.Window(0, windowRect, windowID => PlayerWindow(), "Player name");
						
						// This is read again on every pass, so the greeting follows what is saved
						// in PlayerPrefs, not the text still being typed in the window.
						NewName = PlayerPrefs.GetString("PlayerName");
						
						 GUI.Label(new Rect(20,350,500,50), "Hello  " + NewName, labelStyle);
							   
			   if(GUI.Button(new Rect(50, 475 ,200, 80), "Play", buttonStyle))
                                Application.LoadLevel("levels");
								
						
				 if(GUI.Button(new Rect(50, 600 ,200, 80), "Help", buttonStyle))
                                Application.LoadLevel("help");
								
								
								if(GUI.Button(new Rect(50, 725 ,200, 80), "Credits", buttonStyle))
                                Application.LoadLevel("credits");					   
							   
			   if(GUI.Button(new Rect(50, 850 ,200, 80), "Quit", buttonStyle)){
                                Application.Quit();
                                Debug.Log("Quit");
                                }

                     }
         
         
         public virtual  void PlayerWindow (){
				 
				   // The third argument caps the field at ten characters; PlayerName keeps the
				   // typed text between frames because TextField returns the edited string.
				   PlayerName = GUI.TextField(new Rect(25,35,300,40) , PlayerName, 10, nameStyle);
                    if(GUI.Button(new Rect(115,90,120,50), "Ok", buttonStyle))
                    {
                    PlayerPrefs.SetString("PlayerName", PlayerName);
                    Application.LoadLevel("menu");
                    drawWindow = false;
                   
                    }
            
            }
         
}
