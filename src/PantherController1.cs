/*
 * Walks a panther around a loop of waypoints on the terrain and stops it when a hit records its
 * death. Update first keeps the body on the ground. Once GUI_Controller.start is true, it either
 * plays the death animation and counts the kill, or steers toward the waypoint picked by starttar
 * and number. On arrival within 5 units it plays a pause animation and starts a coroutine that
 * advances number after a delay. The legs run from start to target2, target3, target4, then back
 * to start. A bullet entering the trigger fails the mission after one second.
 */
using UnityEngine;
using System.Collections;

public class PantherController1 : MonoBehaviour {

	public float rotationSpeed = 3f;
	public float movespeed = 6f;
	public Transform starttarget, target2, target3, target4;
	public bool starttar=true;
	/// <summary>
	/// Static, so every panther shares this flag, and any panther's Start resets it.
	/// </summary>
	public static bool triggerenter=false;
	public Transform myTransform; 
	float distance,distance1,distance2,distance3,distance4;
	/// <summary>
	/// Leg index. It begins at 0, which selects no leg; values 1 to 4 steer toward target2,
	/// target3, target4 and starttarget in turn. Only the Wait coroutines change it.
	/// </summary>
	public float number;
	public bool death;

	public string transformname=string.Empty;
	/// <summary>
	/// Ensures the death animation and the BearCounter increment happen only once.
	/// </summary>
	bool animstatus = true;
	void Start () {
		triggerenter = false;
	
		death=false;
		
		animstatus=true;
		
		transformname = myTransform.name;
	}
	
	// Update is called once per frame
	void Update () {
		        var position = myTransform.position;
        // Lifts the body above the sampled terrain height by an eighth of its y scale; a y scale
        // of 2 raises it by 0.25.
        float PantherHeight = myTransform.localScale.y / 8;
        myTransform.position =new Vector3(position.x,Terrain.activeTerrain.SampleHeight(position) + PantherHeight, position.z);
	
	
		
		
		if(GUI_Controller.start==true){
				// The match is by GameObject name, so every panther sharing the hit name reacts to
				// it.
				if(Hit_Body.killedname==myTransform.name && animstatus==true){
				
				myTransform.animation.Play("Death");
				death=true;
				animstatus=false;
				BearCounter.killedBear++;
				
			}
				if(death==false ){
				if(starttar==true){
				
				distance = (starttarget.position - myTransform.position).magnitude;
				
				// A distance of exactly 5 matches neither check, so nothing happens on that frame.
				if( distance > 5f){
					myTransform.animation.Play("Walk");
				Vector3 direction = starttarget.position - myTransform.position;
				direction.y = 0;
				
				// Each frame, the rotation moves rotationSpeed*deltaTime of the remaining angle,
				// about 0.05 at a speed of 3 and 60 fps. direction.y = 0 keeps the turn level.
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				Quaternion.LookRotation(direction), 
				rotationSpeed * Time.deltaTime);
				
				// Move our position a step closer to the target.
				myTransform.position +=  myTransform.forward * movespeed * Time.deltaTime;
				}
				
				if( distance < 5f){
					myTransform.animation.Play("Hiss");
					starttar=false;
					
					// Clearing starttar means the first leg starts one coroutine. The later legs
					// start one on every frame spent in range, and the first to finish advances
					// number.
					StartCoroutine(Waitone(3));
					
				}
				
				}
				
				if(number ==1){
				distance1 = (target2.position - myTransform.position).magnitude;
				
				if( distance1 > 5f){
					myTransform.animation.Play("Walk");
				Vector3 direction = target2.position - myTransform.position;
				direction.y = 0;
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				Quaternion.LookRotation(direction), 
				rotationSpeed * Time.deltaTime);
				
				// Move our position a step closer to the target.
				myTransform.position +=  myTransform.forward * movespeed * Time.deltaTime;
				}
				
				if( distance1 < 5f){
					myTransform.animation.Play("Idle");
					
					StartCoroutine(Waittwo(4));
					
				}
				
				}
				
				if(number == 2){
				distance2 = (target3.position - myTransform.position).magnitude;
				
				if( distance2 > 5f){
					myTransform.animation.Play("Walk");
				Vector3 direction = target3.position - myTransform.position;
				direction.y = 0;
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				Quaternion.LookRotation(direction), 
				rotationSpeed * Time.deltaTime);
				
				// Move our position a step closer to the target.
				myTransform.position +=  myTransform.forward * movespeed * Time.deltaTime;
				}
				
				if( distance2 < 5f){
					myTransform.animation.Play("Hiss");
					
					
					
					StartCoroutine(Waitthree(2));
					
				}
				
				}
				
				if(number == 3){
				distance3 = (target4.position - myTransform.position).magnitude;
				
				if( distance3 > 5f){
					myTransform.animation.Play("Walk");
				Vector3 direction = target4.position - myTransform.position;
				direction.y = 0;
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				Quaternion.LookRotation(direction), 
				rotationSpeed * Time.deltaTime);
				
				// Move our position a step closer to the target.
				myTransform.position +=  myTransform.forward * movespeed * Time.deltaTime;
				}
				
				if( distance3 < 5f){
					myTransform.animation.Play("Idle");
					
					StartCoroutine(Waitfour(2));
					
				}
			}
			
				if(number == 4){
				distance = (starttarget.position - myTransform.position).magnitude;
				
				if( distance > 5f){
					myTransform.animation.Play("Walk");
				Vector3 direction = starttarget.position - myTransform.position;
				direction.y = 0;
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, 
				Quaternion.LookRotation(direction), 
				rotationSpeed * Time.deltaTime);
				
				// Move our position a step closer to the target.
				myTransform.position +=  myTransform.forward * 3 * Time.deltaTime;
				}
				
				if( distance < 5f){
					myTransform.animation.Play("Hiss");
					
					// Restarts the loop at leg 1 after 4 seconds.
					StartCoroutine(Waitone(4));
					
				}
				
				}
				
				}
		}
		
}
	void OnTriggerEnter(Collider col)
	{
		
		// Only bullets count: each one is destroyed and sets the shared flag.
		if(col.tag == "Bullet")
		{
		Debug.Log("enter");
						 Destroy(col.gameObject);		
			triggerenter=true;
			StartCoroutine(Wait(1));
		}
}
 
void OnCollisionEnter(Collision collision)
{
 if(collision.gameObject.tag=="Bullet")
 {
                    Destroy(collision.gameObject);
 }
}

	/// <summary>
	/// One second after a bullet enters the trigger, marks the mission failed and clears
	/// missioncomplete.
	/// </summary>
	IEnumerator Wait(float waitTime) {
       yield return new WaitForSeconds(waitTime);
		
			
										   GUI_Controller.missioncomplete=false;
										 GUI_Controller.missionfailed=true;
										
		
    }

/// <summary>
/// Each Wait coroutine only sets number after its delay; together they chain the legs.
/// </summary>
IEnumerator Waitone(float waitTime) {
       yield return new WaitForSeconds(waitTime);
			number=1;
		
    }
	
	IEnumerator Waittwo(float waitTime) {
       yield return new WaitForSeconds(waitTime);
			number=2;
		
    }
	
	IEnumerator Waitthree(float waitTime) {
       yield return new WaitForSeconds(waitTime);
			number=3;
		
    }
	
	IEnumerator Waitfour(float waitTime) {
       yield return new WaitForSeconds(waitTime);
			number=4;
		
    }
}
