using UnityEngine;
using System.Collections;

/// <summary>
/// Main menu with play, store links and a sound toggle, using the same scaled 1024x768 layout as
/// the level picker.
/// </summary>
public class Menu_GUI : MonoBehaviour {
	public  Vector3 scale;
	int sound = 1;
	
	//Sound
	public AudioClip btnsound;
	
	//Backgrounds
	public Texture bg;
	
	//Buttons
	public GUIStyle play;
	public GUIStyle rate;
	public GUIStyle more;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	
	public Texture bottombg;
	public GameObject Ads;
	void Start(){
		// A missing "sound" key reads as 0, so setting 1 here turns sound on by default. The pref
		// uses 1 for on and 2 for off.
		if(PlayerPrefs.GetInt("sound")==0){
			PlayerPrefs.SetInt("sound",1);
		}
	}
	
     public float originalWidth =  1024f;  // define here the original resolution
        public float originalHeight = 768f; // you can modify these values
		//Backkey quit
		
		void Update()
		{

    // Escape is also the Android back key, so pressing back quits from the menu.
    if(Input.GetKeyDown(KeyCode.Escape)	)
  {  
    Application.Quit();

  }
		}
		//Backkey quit
	  
    void OnGUI () {
        //Calculate scale
        
        scale.x = Screen.width / originalWidth; // calculate hor scale
        scale.y = Screen.height / originalHeight; // calculate vert scale
        
        scale.z = 1;
        
        var svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
        // for the rest of this function GUI will place and draw  
        // as though it had a screen resolution of 1024x768
		
		//background
		GUI.DrawTexture(new Rect(30,70,450,170), bg);
		// Drawn before the buttons so it sits under them.
		GUI.DrawTexture(new Rect(0, originalHeight-142,originalWidth, 142), bottombg); 	
		//play
		if(GUI.Button(new Rect(originalWidth-350,originalHeight-540,204, 62),string.Empty,play)){
			// Same order as the level picker: ad, click sound, spinner, then load.
			Ads.GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
            if (PlayerPrefs.GetInt("sound") == 1)
                StartCoroutine(waitforsound());
            Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
            Handheld.StartActivityIndicator();
            Application.LoadLevel("Levels");
        }
		
		// More Games
		if(GUI.Button(new Rect(originalWidth-350,originalHeight-430,206, 85),string.Empty,more)){
			if (PlayerPrefs.GetInt("sound") ==1)
                audio.PlayOneShot(btnsound);
            Application.OpenURL("https://play.google.com/store/apps/developer?id=LorleLio");
        }
    
		
		
		//rate
		
			
			///////////////
			//Rate
			//////////////
			 if(GUI.Button(new Rect(originalWidth-900,originalHeight-230,182, 229),string.Empty,rate)){
			if(PlayerPrefs.GetInt("sound") ==1)
					audio.PlayOneShot(btnsound);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.jalvodex.birds.animals.hunting");
		
        }
		
           //Sound
    if(PlayerPrefs.GetInt("sound")==1){
    // Clicking stores 2. The check below then reads 2 in this same pass, so it draws the off
    // button too.
    if(GUI.Button(new Rect(originalWidth-350,originalHeight-300,200, 80),string.Empty,soundon)){
     PlayerPrefs.SetInt("sound",2);
    }
    }
    
    if(PlayerPrefs.GetInt("sound")==2){
    if(GUI.Button(new Rect(originalWidth-350,originalHeight-300,200, 80),string.Empty,soundoff)){
     // Plays without checking the pref, since sound is being switched on here.
     audio.PlayOneShot(btnsound);
     PlayerPrefs.SetInt("sound",1);
    }
    }
        
		
        // restore matrix before returning
        GUI.matrix = svMat; 
		
    }
 //////Waiting for sound
	IEnumerator waitforsound()
	{
	
	audio.PlayOneShot(btnsound);
    yield return new WaitForSeconds(2.5f);
       
	}
}
