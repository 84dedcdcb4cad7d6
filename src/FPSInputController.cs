using UnityEngine;
using System.Collections;

/// <summary>
/// The player's gun. gunfire holds whether the fire button is down this frame; the sleeping bear
/// wakes on it.
/// </summary>
public class FPSInputController : MonoBehaviour {

	public static bool gunfire=false;
	
	// Update is called once per frame
	void Update () 
	{
		gunfire=Input.GetButton("Fire1");
	}
}
