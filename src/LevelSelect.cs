/*
 * Draws a four-page level-select screen with Unity's immediate-mode GUI, laid out in a fixed
 * 1024x768 space that is scaled to the real screen on every call. Awake reads the player's
 * progress from PlayerPrefs into levelplayed and opens on page 1. OnGUI draws only the page held
 * in level, shows each level button once levelplayed reaches that button's threshold, and switches
 * pages when the next and previous buttons change level. Every scene-loading button runs the same
 * steps: show an interstitial through the Ads object, play the click sound when the shared "sound"
 * preference is 1, start the loading spinner, then load the scene.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Both dependencies are fetched when a button is clicked: the click sound plays through the
/// AudioSource on this GameObject, and the interstitial comes from the GoogleMobileAdsDemoScript
/// component on Ads.
/// </summary>
public class LevelSelect : MonoBehaviour {
	/// <summary>
	/// Rebuilt from the current screen size on every OnGUI call, so any value set in the Inspector
	/// is overwritten.
	/// </summary>
	public  Vector3 scale;
	/// <summary>
	/// Read only once, in Awake, so buttons unlocked while this screen is open do not appear until
	/// the scene loads again.
	/// </summary>
	int levelplayed;
	
	//Sound
	public AudioClip btnsound;
	
	//Backgrounds

	public Texture stagbg;

	/// <summary>
	/// Each gated page has an open background and a locked one. The locked one is drawn instead
	/// when levelplayed is below the page's gate: 8 for zebra, 14 for tiger, 20 for panther.
	/// </summary>
	public Texture zebrabg;
	public Texture zebrabglock;

	public Texture tigerbg;
	public Texture tigerbglock;

	public Texture pantherbg;
	public Texture pantherbglock;
	
	//Buttons
	public GUIStyle stagstyle;
	
	public GUIStyle zebrastyle;
	public GUIStyle beerstyle;
	
	public GUIStyle tigerstyle;
	
	public GUIStyle pantherstyle;
	
	/// <summary>
	/// backbtn loads MainMenu. nextbtn and previousbtn only change the page index and load no
	/// scene.
	/// </summary>
	public GUIStyle backbtn;
	public GUIStyle nextbtn;
	public GUIStyle previousbtn;
	
	/// <summary>
	/// Both bars are drawn after the page content, so they sit on top of it.
	/// </summary>
	public Texture topbar;
	public Texture bottombar;
	 
	public bool enableTestMode = false;
	public GameObject Ads;

	private string gameId = "YOUR_GAME_ID";
	
	
	/// <summary>
	/// Runs before the first OnGUI, so level and levelplayed are set before anything is drawn.
	/// </summary>
	void Awake(){

		levelplayed = PlayerPrefs.GetInt("PlayedLevels");
		
		// A stored 0, which is also what GetInt returns for a key never saved, is raised to 2.
		// Level thresholds start at 3, so a value of 2 shows only the always-available first
		// button.
		if(levelplayed==0){
			levelplayed=2;
		}
		
		
		// Overrides the field initializer of 2 and any Inspector value, so the screen always opens
		// on page 1.
		level =1;

		
	}

	/// <summary>
	/// Every Rect below is in this space, including derived positions such as originalWidth-300 =
	/// 724. Changing these values moves those buttons as well as changing the scale.
	/// </summary>
	public float originalWidth =  1024f;  // define here the original resolution
	public float originalHeight = 768f; // you can modify these values
    /// <summary>
    /// Current page, from 1 to 4. Only the block matching this value draws its background and
    /// buttons.
    /// </summary>
    public int level = 2;

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event, so the scaling, drawing
	/// and button checks all repeat on each call.
	/// </summary>
	void OnGUI (){
		//Calculate scale
		
		scale.x = Screen.width / originalWidth; // calculate hor scale
		scale.y = Screen.height / originalHeight; // calculate vert scale
		
		// z stays 1, so the matrix stretches only x and y.
		scale.z = 1;
		
		// Kept so the end of OnGUI can put back the matrix that was in place before scaling.
		var svMat = GUI.matrix;
		
		// Every Rect drawn until the matrix is restored is multiplied by scale. On a 2048x1536
		// screen both factors are 2, so a 184-wide button covers 368 pixels. On a 1280x720 screen
		// x is 1.25 and y is 0.9375, so the layout stretches unevenly.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		// Page 1 has no page-wide gate, so its background and first button always show.
		if (level == 1) {

		GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), stagbg); 				 
		
		if(GUI.Button(new Rect(70,180,184, 184),string.Empty,stagstyle)){
				 // Every level button repeats this sequence. StartCoroutine returns at the
				 // coroutine's first yield, after the sound has started, so LoadLevel below is
				 // reached in this same call.
				 Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
				Application.LoadLevel("Level1_1"); // level 1 
                
            }
				
			// Buttons two to six on page 1 need values 3 to 7. A stored value n from 2 to 7
			// therefore shows n-1 buttons here.
			if(levelplayed>=3){
			if(GUI.Button(new Rect(100,350,184, 184),string.Empty,stagstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level1_2"); // level 2
            }
            }
				
			
			if(levelplayed>=4){
			    // x works out to 1024/2-200 = 312. The same six button positions repeat on every
			    // page.
			    if(GUI.Button(new Rect(originalWidth/2-200,400,184, 184),string.Empty,stagstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level1_3"); // level 3
            }
        }
				
				
				if(levelplayed>=5){
				if(GUI.Button(new Rect((originalWidth/2)-50,200,184, 184),string.Empty,stagstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level1_4"); // level 4
            }
        }
				
				
				if(levelplayed>=6){
				if(GUI.Button(new Rect(originalWidth/2+150,250,184, 184),string.Empty,stagstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level1_5"); // level 5
            }
        }
				
				
				if(levelplayed>=7){
				if(GUI.Button(new Rect(originalWidth-300,450,184, 184),string.Empty,stagstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level1_6"); // level 6
            }
        }
				
	
		
		// This button sits at x 944 and y 309 (1024-80 and 768/2-75). The level == 2 check comes
		// later in OnGUI, so setting level to 2 lets page 2 draw within this same call.
		if(GUI.Button(new Rect(originalWidth-80,(originalHeight/2)-75,70, 150),string.Empty,nextbtn)){
			 // level next
				level = 2;
			}
		
			}
				
			//////////////////////////////////////////////////////////////////////////////////////////////	
			//////////////////////////////////////////////////////////////////////////////////////////////	
			
			if(level == 2){
			// Page 2 is gated as a whole at 8. Below that value only the locked background and the
			// page arrows are drawn.
			if(levelplayed>=8) {
			GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), zebrabg); 	
			
			if(GUI.Button(new Rect(70,180,184, 184),string.Empty,zebrastyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_1"); // level 7
            }
				
				// The remaining zebra buttons need 9 to 13, continuing on from page 1's last
				// threshold of 7.
				if(levelplayed>=9){
				if(GUI.Button(new Rect(100,350,184, 184),string.Empty,zebrastyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_2"); // level 8
            }
        }
				
				if(levelplayed>=10){
				// This button and the sixth one on this page are drawn with beerstyle instead of
				// zebrastyle. Their scenes still follow the Level2_n naming.
				if(GUI.Button(new Rect(originalWidth/2-200,400,184, 184),string.Empty,beerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_3"); // level  9
            }
        }
				
				if(levelplayed>=11){
				if(GUI.Button(new Rect(originalWidth/2-50,200,184, 184),string.Empty,zebrastyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_4"); // level 10
            }
        }
				
				if(levelplayed>=12){
				if(GUI.Button(new Rect(originalWidth/2+150,250,184, 184),string.Empty,zebrastyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_5"); // level 11
            }
        }
				
				if(levelplayed>=13){
				if(GUI.Button(new Rect(originalWidth-300,450,184, 184),string.Empty,beerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level2_6"); // level 12
				}
			

			}
			}
				else{
				
				// Shown in place of the whole page when levelplayed is below 8. No level buttons
				// are drawn.
				GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), zebrabglock); 	
				}
				
		// The arrows sit outside the gate, so the player can move through a locked page to later
		// pages, each of which checks its own gate.
		if(GUI.Button(new Rect(originalWidth-80,(originalHeight/2)-75,70, 150),string.Empty,nextbtn)){
				
				level = 3;
			}
				
				// The page 1 block has already run in this call, so going back shows page 1 only
				// from the next OnGUI call.
				if(GUI.Button(new Rect(10,(originalHeight/2)-75,70, 150),string.Empty,previousbtn)){
				
				level = 1;
			}
		
			}
			
			/////////////////////////////////////////////////////////////////////////////////////////////////
			/////////////////////////////////////////////////////////////////////////////////////////////////
			/////////////////////////////////////////////////////////////////////////////////////////////////
			/////////////////////////////////////////////////////////////////////////////////////////////////
			
			if(level == 3){
			// Page 3 is gated at 14, and its buttons two to six need 15 to 19.
			if(levelplayed>=14) {
			GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), tigerbg); 	
			
				if(GUI.Button(new Rect(70,180,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_1"); // level 13
            }
				
				if(levelplayed>=15){
				if(GUI.Button(new Rect(100,350,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_2"); // level 14
            }}
				
				if(levelplayed>=16){
				if(GUI.Button(new Rect(originalWidth/2-200,400,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_3"); // level 15
            }
        }
				
				if(levelplayed>=17){
				if(GUI.Button(new Rect(originalWidth/2-50,200,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_4"); // level 16
            }
        }
				
				if(levelplayed>=18){
				if(GUI.Button(new Rect(originalWidth/2+150,250,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_5"); // level 17
            }
        }
				
				if(levelplayed>=19){
				if(GUI.Button(new Rect(originalWidth-300,450,184, 184),string.Empty,tigerstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level3_6"); // level 18
			}
			}
			}
				else{
					
					GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), tigerbglock); 	
					
				}	
				
			  	  
		// Moves to page 4, whose block runs later in this same call.
		if(GUI.Button(new Rect(originalWidth-80,(originalHeight/2)-75,70, 150),string.Empty,nextbtn)){
				 // level next
				level = 4;
			}
				
				if(GUI.Button(new Rect(10,(originalHeight/2)-75,70, 150),string.Empty,previousbtn)){
				
				level = 2;
			}
			
			}	
			///////////////////////////////////////////////////////////////////////////////////////////////////////
			///////////////////////////////////////////////////////////////////////////////////////////////////////
			///////////////////////////////////////////////////////////////////////////////////////////////////////
			///////////////////////////////////////////////////////////////////////////////////////////////////////
			///////////////////////////////////////////////////////////////////////////////////////////////////////
			
			if(level == 4){
			// Page 4 is gated at 20, and its buttons two to five need 21 to 24. This page has five
			// scenes, not six.
			if(levelplayed>=20) {
			GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), pantherbg); 	
			
			if(GUI.Button(new Rect(70,180,184, 184),string.Empty,pantherstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level4_1"); // level 19
            }
				
				if(levelplayed>=21){
				if(GUI.Button(new Rect(100,350,184, 184),string.Empty,pantherstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level4_2"); // level 20
            }}
				
				if(levelplayed>=22){
				if(GUI.Button(new Rect(originalWidth/2-200,400,184, 184),string.Empty,pantherstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level4_3"); // level 21
            }
        }
				
				if(levelplayed>=23){
				if(GUI.Button(new Rect(originalWidth/2-50,200,184, 184),string.Empty,pantherstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level4_4"); // level 22
            }
        }
				
				if(levelplayed>=24){
				if(GUI.Button(new Rect(originalWidth/2+150,250,184, 184),string.Empty,pantherstyle)){
				Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                //Sound
                if (PlayerPrefs.GetInt("sound") == 1)
                    StartCoroutine(waitforsound());
                //Loading Screen
                Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
                Handheld.StartActivityIndicator();
                //load
                Application.LoadLevel("Level4_5"); // level 23
            }
        }
				
			
			
			}
				else{
					GUI.DrawTexture(new Rect(0, 0,originalWidth, originalHeight), pantherbglock); 	
					
				}	
				
		
			
				// Page 4 has only the previous arrow, so level never goes above 4.
				if(GUI.Button(new Rect(10,(originalHeight/2)-75,70, 150),string.Empty,previousbtn)){
				
				level = 3;
			}
			
			}
			
		
		// Drawn after the page block so it covers the top 47 units of whichever page is showing.
		GUI.DrawTexture(new Rect(0, 0,originalWidth, 47), topbar); 	
		// The bottom bar starts at y 626 (768-142) and also covers the page content.
		GUI.DrawTexture(new Rect(0, originalHeight-142,originalWidth, 142), bottombar); 	
		
		// Shown on every page, at x 29 (1024-995) and y 660. It uses the same ad, sound and
		// spinner sequence as the level buttons before loading MainMenu.
		if(GUI.Button(new Rect(originalWidth-995,originalHeight-108,161, 104),string.Empty,backbtn)){
			Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            //Sound
            if (PlayerPrefs.GetInt("sound") == 1)
                StartCoroutine(waitforsound());
            //Loading Screen
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
            Handheld.StartActivityIndicator();
            //load
            Application.LoadLevel("MainMenu");
        }
		
			
		// Puts back the matrix saved before scaling.
		GUI.matrix = svMat; 
		
	}
	
	/// <summary>
	/// Plays the click once through this GameObject's AudioSource. The two-second wait afterwards
	/// does not delay the caller, which carries on as soon as the coroutine reaches its yield.
	/// </summary>
	IEnumerator waitforsound()
	{
	
	audio.PlayOneShot(btnsound);
    yield return new WaitForSeconds(2.0f);
       
	}

}
