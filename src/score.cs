/*
 * Runs the play scene's click-to-collect loop and its on-screen controls. Update casts a ray from
 * each left click while not paused and, by the tag of the object hit, adds points or removes a
 * life. It then spawns and plays an effect, destroys the object and saves the score. OnGUI scales
 * the layout to the screen, draws the score, lives, pause, mute and quit controls, and starts
 * GameOver when life reaches 0. GameOver shows a message for two seconds and then loads the
 * game_over scene. Lives and the mute flag are static, and the scores and the mute choice are kept
 * in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class score : MonoBehaviour
{
         
        
        /// <summary>
        /// yourScore is the running score for this scene. Point values per tag: ball 1, romb 3,
        /// gwiazdka 5, diamond 10, diamond_red 15.
        /// </summary>
        public int yourScore;
        
        /// <summary>
        /// Static, so lives carry over scene loads; Start and GameOver put them back to 3.
        /// </summary>
        [System.NonSerialized]
        public static int life = 3;
		
        public int highscore ;
		
		bool dead = false;
         
         public  GameObject bubbles;
         
         public  GameObject death;
         
         public  AudioSource scoreAudio;
         public  AudioSource deathAudio;

         public  Texture life1;
         public  Texture life2;
         public  Texture life3;
         
         public bool gameoverLabel = false; // flag, is label showing ?
         
         public  GUIStyle scoreStyle;
         public  GUIStyle messageStyle;
         public  GUIStyle muteStyle;
		 public  GUIStyle extraStyle;
         
         // Declare a new ray
         private Ray ray;
         
         // Declare a new hit variable
         private RaycastHit hit;
         
         [System.NonSerialized]
         public static float WIDTH = 540;
         [System.NonSerialized]
         public static float HEIGHT = 960;
         
         public  Texture glosnik;
         public  Texture muteTexture;
         public bool MuteAudio;
         [System.NonSerialized]
         public static  bool mute ;
         
         [System.NonSerialized]
         public static  bool pause;
         
         public  Texture quitButton;
         public  Texture pauseButton;
         public bool paused;
         
         // Use this for initialization
         public virtual  void Start (){
         
         highscore = PlayerPrefs.GetInt("highScore");
         life = 3;
         // Time.timeScale is global and survives scene loads, so this undoes a pause that was
         // still on when the scene was left.
         Time.timeScale = 1;
         // MuteAudio defaults to 1, so with nothing saved mute starts true, matching OnGUI's
         // sound-on branch for the same default.
         mute = PlayerPrefs.GetInt("MuteAudio", 1) != 0;
                     }
         
         // Update is called once per frame
         public virtual void Update ()
         {
		 
		    
		      if(Input.GetKeyDown(KeyCode.Escape))
		         { Application.Quit(); }
				 
				 // While paused, clicks are ignored entirely, so nothing is hit and saveScore is
				 // not called.
				 if (Input.GetMouseButtonDown(0) && !paused)
				 
				 {
				            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                            
                            // Raycast reports only the nearest collider, so one click affects at
                            // most one object.
                            if (Physics.Raycast(ray, out hit))
                            {
						
                                // Every branch tests the same tag, and an object has one tag, so
                                // at most one branch runs per hit.
                                if(hit.collider.gameObject.tag == "ball")
								
								{
								
                                    yourScore = yourScore + 1;
                                    
                                    // The effect copy appears at the hit point with this object's
                                    // rotation and is destroyed two seconds later; the clicked
                                    // object itself is removed right away.
                                    GameObject bubblesCopy = (GameObject) Instantiate(bubbles, hit.point, transform.rotation);
                                    Destroy(bubblesCopy, 2);
                                    scoreAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                  
                                }
                                 if(hit.collider.gameObject.tag == "romb")
                                {
                                                                                           

                                    yourScore = yourScore + 3;
                                    
                                    GameObject bubblesCopy = (GameObject) Instantiate(bubbles, hit.point, transform.rotation);
                                    Destroy(bubblesCopy, 2);
                                    scoreAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                }
								
								 if(hit.collider.gameObject.tag == "gwiazdka")
                                {
                                                                                           

                                    yourScore = yourScore + 5 ;
                                    
                                    GameObject bubblesCopy = (GameObject) Instantiate(bubbles, hit.point, transform.rotation);
                                    Destroy(bubblesCopy, 2);
                                    scoreAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                }
                                
                                if(hit.collider.gameObject.tag == "diamond")
                                {
                                    yourScore = yourScore + 10;
                                    
                                    GameObject bubblesCopy = (GameObject) Instantiate(bubbles, hit.point, transform.rotation);
                                    Destroy(bubblesCopy, 2);
                                    scoreAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                }
                                
                                if(hit.collider.gameObject.tag == "diamond_red")
                                {
                                    yourScore = yourScore + 15;
                                    
                                    GameObject bubblesCopy = (GameObject) Instantiate(bubbles, hit.point, transform.rotation);
                                    Destroy(bubblesCopy, 2);
                                    scoreAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                }
                                
                                // Hitting czaszka costs one life; OnGUI sees the new count on its
                                // next pass and starts GameOver when it reaches 0.
                                if(hit.collider.gameObject.tag == "czaszka")
                                {
                                    dead = true;
                                    life = life - 1;
                                    
                                    GameObject deathCopy = (GameObject) Instantiate(death, hit.point, transform.rotation);
                                    Destroy(deathCopy, 2);
                                    deathAudio.Play();
                                    
                                    Destroy(hit.collider.gameObject);
                                }
												
                            }	
			// Runs on every left click outside a pause, even one that hits nothing. Example: a score of
			// 12 with a stored high of 9 saves yourScore 12 and highScore 12.
			saveScore();
				 }
		 		 }
         /// <summary>
         /// Writes yourScore on every call but raises highScore only for a strictly greater score;
         /// a missing highScore reads as 0, so the first positive score becomes the high score.
         /// </summary>
         public virtual  void saveScore (){
         PlayerPrefs.SetInt("yourScore", yourScore );
         if (yourScore > PlayerPrefs.GetInt("highScore"))
			PlayerPrefs.SetInt("highScore",yourScore);
                     }
         
         
         /// <summary>
         /// Example of the scaling: on a 1080 by 1920 screen both factors are 2, so the Score label
         /// at 20,130 is drawn at 40,260 in pixels.
         /// </summary>
         public virtual  void OnGUI (){
				 
				    // It is important to set the GUI scale according to the size of the screen.
                          GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / WIDTH, Screen.height / HEIGHT, 1f));
						  
				 // Maps 3, 2 and 1 lives to life1, life2 and life3 in that order; any value
				 // outside 0 to 3 draws no lives image.
				 switch (life) {
default:
			
		break;
 case 3:
						  	GUI.DrawTexture(new Rect(180,200, 160, 60), life1);
		break;
 case 2:
						  	GUI.DrawTexture(new Rect(180,200, 160, 60), life2);
		break;
 case 1:
						  	GUI.DrawTexture(new Rect(180,200, 160, 60), life3);
		break;
case 0:
					// StartCoroutine runs GameOver up to its first yield at once, so gameoverLabel
					// is already true on the next pass and the coroutine starts only once while
					// life stays 0.
					if (!gameoverLabel)
					StartCoroutine(GameOver());
		break;

				}
						  
						  GUI.Label(new Rect(20,130,200,50), "Score : " + yourScore , scoreStyle);
						  
						  // The lives image is drawn at the same height as this label, to its
						  // right.
						  GUI.Label(new Rect(20,200,200,50), "Lives :  " , scoreStyle);
				
                    // When the game is over, display a message for 2 seconds and then load the game over scene
                    if (gameoverLabel)
                    GUI.Label(new Rect(0, 430, 540, 150), "Game Over :(", messageStyle);
                    
                        //Button to pause and resume the game
                          if(GUI.Button(new Rect(360 , 120 , 75,75) , pauseButton, scoreStyle))
                          
                          { 
                          
                          // Toggles paused and sets timeScale to match, so 0 also stops
                          // time-scaled movement and WaitForSeconds timers until resumed.
                          if (paused)
                          paused = false;
                          else
                          paused = true;
                          
                          
                          if (paused)
                          Time.timeScale = 0;
                          
                          else
                          Time.timeScale = 1;
                          
                          } 
                        
                                //Button to mute the sound, play the game with music from your player app !
						  if (PlayerPrefs.GetInt("MuteAudio", 1) != 0 )
                         {
                         
                         // A nonzero MuteAudio, the default, shows glosnik and leaves
                         // AudioListener unpaused; the else branch shows muteTexture and pauses
                         // all audio through the listener.
                         GUI.DrawTexture(new Rect(460,250,75,75) ,  glosnik );
                         
                         AudioListener.pause = false;
                         }  
						  else
                         { 
                         
                         GUI.DrawTexture(new Rect(460,250,75,75) ,  muteTexture );
                         
                         AudioListener.pause = true; 
                         }
                         
						  // With mute true, pressing sets it false and writes 0, which pauses the
						  // listener on the next pass; pressing again writes 1 and sound resumes,
						  // because the image and listener follow the saved key.
						  if (GUI.Button(new Rect(380, 250,175,75), "mute" , muteStyle))
                         
                         if (mute)
                                { 
                                
                                mute = false;
                                
                                PlayerPrefs.SetInt("MuteAudio", 0 );
                                }
                                
                                else
                                { 
                                
                                mute = true ;
                                
                                PlayerPrefs.SetInt("MuteAudio", 1 );
                                
                                }

						  // Loads game_over straight away without the message; life keeps its
						  // current value until the next Start.
						  if(GUI.Button(new Rect(465 , 120 , 75,75) , quitButton , scoreStyle))
						  Application.LoadLevel("game_over");
						  
			
                     }
         
         public virtual  IEnumerator GameOver (){
                    // The flag is set before the yield, so during the two-second wait OnGUI both
                    // shows the message and skips restarting this coroutine.
                    gameoverLabel = true; 
                    yield return new WaitForSeconds (2);
                    gameoverLabel = false;
                    Application.LoadLevel ("game_over");
                    // Resets the static life after the load request, so code that reads it later
                    // sees 3 rather than 0.
                    life = 3;
                     }
         
}
