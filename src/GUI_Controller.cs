/*
 * Runs the level's screen flow and holds static flags that the bear and counter scripts read or
 * set. Awake resets the flags and freezes time, and the start button unfreezes it. The pause
 * button and pause menu toggle time and flags, and the complete and failed screens appear when
 * other scripts set their flags. Start records the highest level index reached in PlayerPrefs.
 * OnGUI lays everything out in a fixed 1024×768 space scaled to the screen, and ad requests go by
 * SendMessage to a scene object named Ads.
 */
using UnityEngine;
using System.Collections;

public class GUI_Controller : MonoBehaviour {

	public Vector3 scale;
	
	/// <summary>
	/// False while a pause, complete or failed overlay is up; BearCounter checks it in its OnGUI.
	/// </summary>
	static public bool gamegui=true;
	
    public float originalWidth = 1024;
    public float originalHeight = 768;
	
	public AudioClip btnsound;
	
	public static bool start;
	
	public static bool pause;
	
	/// <summary>
	/// Gates the pause button; BearCounter clears it on mission complete, which hides that button.
	/// </summary>
	public static bool resume;	
	
	public static bool missioncomplete;
	
	public static bool missionfailed;

	public string hint=string.Empty;
	
	public Texture starttext;
	public Texture pausebgtext;
	public Texture gameoverbg;
	
	public Texture failedbgtext;   
	public Texture completebgtext;   
	
	public GUIStyle pausestyle;
	public GUIStyle resumestyle;
	public GUIStyle restartstyle;
	public GUIStyle homestyle;
	public GUIStyle nextstyle;
	public GUIStyle startstyle;
	public GUIStyle hintstyle;
	
	public GUIStyle empty;
	
	int currentlevel;
	int levelplayed;
	
	/// <summary>
	/// OnGUI runs several times per frame, so these latches limit each end screen to one
	/// interstitial request per scene load.
	/// </summary>
	bool failedadsstatus=true;
	bool completeadsstatus=true;
	
	void Awake()
	{
		gamegui=true;
		
		// With timeScale 0, deltaTime is zero and WaitForSeconds does not elapse, so bears stand
		// still and their timers hold until Start is pressed.
		Time.timeScale=0;
		
		start=false;
		
		pause=false;
		
		resume=true;
		
		missioncomplete=false;
		
		missionfailed=false;
	}
	void Start () 
	{
		failedadsstatus=true;
		completeadsstatus=true;
		
		currentlevel=Application.loadedLevel;
		
		// GetInt returns 0 when the key is missing, so on a first run any level above build index
		// 0 gets recorded.
		levelplayed=PlayerPrefs.GetInt("PlayedLevels");
		
		checklevel();
	}
	
	void checklevel()
	{
		// Only raises the stored value: with 5 stored, level 3 leaves it at 5 and level 7 stores
		// 7.
		if(levelplayed<currentlevel)
		{
			PlayerPrefs.SetInt("PlayedLevels",currentlevel);
		}
	}
	
	void OnGUI()
	{
        // Int screen sizes divided by floats give fractional scales, e.g. 1280×720 gives 1.25 by
        // 0.9375.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		
		
		if(!start)
		{	
			// A 142-unit strip along the bottom of the virtual space, with the hint and Start
			// button drawn on it.
			GUI.DrawTexture(new Rect(0,originalHeight-142,originalWidth,142),starttext);
			
			GUI.Label(new Rect(95,originalHeight-110,700,100),hint,hintstyle);	
			
			if(GUI.Button(new Rect(originalWidth-300,originalHeight-108,204,62),string.Empty,startstyle))
			{
				if(PlayerPrefs.GetInt("sound")==1){audio.PlayOneShot(btnsound);}
				
				start=true;
				
				Time.timeScale=1;
			}
		}	
		if(start)
		{
			if(resume)
			{
				if(GUI.Button(new Rect(45,50,80,90),string.Empty,pausestyle))
				{
					GameObject.Find("Ads").SendMessage("ShowAds");
					
					audio.Stop();
					
					if(PlayerPrefs.GetInt("sound")==1){audio.PlayOneShot(btnsound);}
					Time.timeScale=0;
					
					resume=false;
					gamegui=false;
					
					pause=true;
				}	
			}
			
			// Checked after the pause button in the same pass, so the menu shows on the same OnGUI
			// call in which pause was pressed.
			if(pause)
			{
				
				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),gameoverbg);
				
				GUI.DrawTexture(new Rect(300,-3,512,223),pausebgtext);
				
				if(GUI.Button(new Rect(originalWidth-350,originalHeight-250,202,262),string.Empty,resumestyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){ audio.PlayOneShot(btnsound);}
					
					Time.timeScale=1;
					
					gamegui=true;
					
					resume=true;
					pause=false;	
				}	
				
				if(GUI.Button(new Rect(originalWidth-671,originalHeight-250,202,262),string.Empty,homestyle))
				{
					// StartCoroutine runs waitforsound up to its first yield, so the click starts
					// and the load below follows without waiting 2.5 s.
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
					Application.LoadLevel("MainMenu");
				}
				
				if(GUI.Button(new Rect(originalWidth-992,originalHeight-250,202,262),string.Empty,restartstyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					Application.LoadLevel(Application.loadedLevel);
				}				
			}
			
			// Reached once BearCounter sets missioncomplete; timeScale is left as is, so the scene
			// keeps running behind the overlay.
			if(missioncomplete)
			{		
				gamegui=false;
				
				if(completeadsstatus)
				{			
					GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
					completeadsstatus=false;
				}
				
				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),gameoverbg);
				
				GUI.DrawTexture(new Rect(45,120,512,223),completebgtext);

				GUI.Label(new Rect(20,50,600,100),hint,hintstyle);	
				
				if(GUI.Button(new Rect(originalWidth-350,originalHeight-250,202,262),string.Empty,nextstyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Time.timeScale=1;
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					// At build index 24, Next loads the scene named Levels; any other index loads
					// the next build index.
					if(Application.loadedLevel==24)
					{
						GameObject.Find("Ads").SendMessage("ShowInterstitial");
						
						Application.LoadLevel("Levels");
					}
					else
					{
						GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
						Application.LoadLevel(Application.loadedLevel+1);
					}
				}
				
				if(GUI.Button(new Rect(originalWidth-671,originalHeight-250,202,262),string.Empty,homestyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
					Application.LoadLevel("MainMenu");
				}
				
				if(GUI.Button(new Rect(originalWidth-992,originalHeight-250,202,262),string.Empty,restartstyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					GameObject.Find("Ads").SendMessage("ShowAds");
					
					Application.LoadLevel(Application.loadedLevel);
				}	
				
			}		
			
			// Bear timers clear missioncomplete as they set this, and BearCounter completes only
			// while it is unset, so both screens do not show together.
			if(missionfailed)
			{
				
				gamegui=false;
				
				if(failedadsstatus)
				{			
					GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
					failedadsstatus=false;
				}
				
				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),gameoverbg);
				
				GUI.DrawTexture(new Rect(45,120,512,223),failedbgtext);
				
				if(GUI.Button(new Rect(originalWidth-992,originalHeight-250,202,262),string.Empty,restartstyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();
					
					GameObject.Find("Ads").SendMessage("ShowAds");
					
					Application.LoadLevel(Application.loadedLevel);
				}	
				
				if(GUI.Button(new Rect(originalWidth-350,originalHeight-250,202,262),string.Empty,homestyle))
				{
					if(PlayerPrefs.GetInt("sound")==1){StartCoroutine(waitforsound());}
					
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

					Handheld.StartActivityIndicator();

					GameObject.Find("Ads").SendMessage("ShowInterstitial");
					
					Application.LoadLevel("MainMenu");
				}						
			}
	
		}
		
		GUI.matrix = svMat; // restore matrix
	}
	
	IEnumerator waitforsound()
	{
		audio.PlayOneShot(btnsound);
		
		yield return new WaitForSeconds(2.5f);
	}
}
