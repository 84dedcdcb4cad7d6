using UnityEngine;
using System.Collections;

public class BearCounter : MonoBehaviour {

	int totalBear;
	
	public static int killedBear;
	
	public Texture BearCountText;
	
	public GUIStyle defstyle;
	
	
    public float originalWidth = 1920;
    public float originalHeight = 1080;

    public Vector3 scale;
	
	public int huntanimal;

	// Use this for initialization
	void Start () 
	{
		killedBear=0;
		
		// Completion is judged against huntanimal, not this count.
		totalBear=GameObject.FindGameObjectsWithTag("Enemy").Length;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Needs an exact match. While it holds, a new 2 s check starts every frame.
		if(killedBear==huntanimal)
		{
			StartCoroutine(Wait(2.0f));
		}
	}
	
	void OnGUI()
	{
        // Scales from a 1920x1080 layout; a 960-wide screen gives x = 0.5.
        scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;

        Matrix4x4 svMat = GUI.matrix; // save current matrix
        // substitute matrix - only scale is altered from standard
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale); 
		
		if(GUI_Controller.start && GUI_Controller.gamegui)
		{
		}
		GUI.matrix = svMat; // restore matrix
	}
	
	IEnumerator Wait ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		// A failure raised during the wait takes priority over completion.
		if(!GUI_Controller.missionfailed)
		{
			GUI_Controller.missioncomplete=true;
			
			GUI_Controller.resume=false;
		}
	}
}
