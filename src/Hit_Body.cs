using UnityEngine;
using System.Collections;

/// <summary>
/// Sits on each animal. A bullet striking the animal names it in killedname, which the animal
/// scripts compare with their own name to take the hit.
/// </summary>
public class Hit_Body : MonoBehaviour {

	public static string killedname=string.Empty;
	
	// Statics live on across scene loads, so each scene starts with no animal shot.
	void Start () 
	{
		killedname=string.Empty;
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Bullet")
		{
			killedname=transform.name;
		}
	}
}
