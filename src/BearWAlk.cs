/*
 * Patrols a bear around four waypoints and turns it on the player once shot, all gated by
 * GUI_Controller.start. The float field number selects the leg: starttarget first (while
 * starttar), then target2, target3, target4 and back to starttarget. The Wait* coroutines advance
 * number after a roar or at once, so the loop runs 1→2→3→4→1. Patrol halts while the bear is hit,
 * attacking or dead. waithit runs only when Hit_Body.killedname names this bear and fewer than two
 * hits have landed. It switches the bear to attackmode for good: it chases the player at 10
 * units/s and bites within 10, arming a 2-second failure timer on each bite frame.
 */
using UnityEngine;
using System.Collections;

public class BearWAlk : MonoBehaviour {

	public Transform starttarget;
	public Transform target2;
	public Transform target3;
	public Transform target4;
	public Transform myTransform;
	
	public Transform player;
	
	float distance;
	float distance1;
	float distance2;
	float distance3;
	float distance4;
	
	/// <summary>
	/// Leg index, 0 by default: 0 during and just after the opening leg, and 1 to 4 for target2,
	/// target3, target4 and the return to starttarget. Only whole numbers are assigned, so the ==
	/// tests on a float are exact.
	/// </summary>
	public float number;
	
	public float rotationSpeed=3.0f;
	public float movespeed=6.0f;
	
	public bool death=false;

	public int count=0;
	public bool hitstatus=false;
	/// <summary>
	/// Set only by waithit and never cleared, so a bear that has been shot stays hostile.
	/// </summary>
	bool attackmode=false;
	/// <summary>
	/// True only for the first walk to starttarget; after that the number loop owns movement.
	/// </summary>
	public bool starttar=true;
	
	public string transformname=string.Empty;
	
	bool animstatus=true;
	
	public static bool triggerenter=false;
	
	// Use this for initialization
	void Start () 
	{
		count=0;
		
		hitstatus=false;
		
		attackmode=false;
		
		triggerenter=false;
		
		death=false;
		animstatus=true;
		
		transformname=myTransform.name;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 position= myTransform.position;
		
		float BearHeight=myTransform.localScale.y/8;
		
		position.y=Terrain.activeTerrain.SampleHeight(position)+BearHeight;
		myTransform.position = position;
		
		if(GUI_Controller.start)
		{
			if(Hit_Body.killedname==myTransform.name)
			{
				if(count>=2)
				{
					if(animstatus)
					{
						myTransform.animation.Play("4LegsDeath");
						
						death=true;
						animstatus=false;
						
						BearCounter.killedBear++;
					}
				}	
				else if(hitstatus)
				{
					StartCoroutine(waithit());
				}		
			}
			
			if(!death)
			{
				if(attackmode)
				{
					distance=(player.position-myTransform.position).magnitude;	
					
					if(distance>10)
					{
						myTransform.animation.Play("run");
						
						Vector3 direction = (player.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						// Chase speed is a fixed 10 units/s here, not movespeed.
						myTransform.position+=myTransform.forward*10*Time.deltaTime;
		
					}
			
					if(distance<10)
					{
						myTransform.animation.Play("2LegsBiteAttack");
						
						StartCoroutine(Waitattack(2.0f));
					}
				}
			}
			
			if(!death && !attackmode && !hitstatus)
			{
				if(starttar)
				{	
					distance=(starttarget.position-myTransform.position).magnitude;	
					
					// A waypoint counts as reached inside 5 units; at exactly 5 neither branch
					// runs.
					if(distance>5)
					{
						myTransform.animation.Play("walk");
						
						Vector3 direction = (starttarget.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
		
					}
			
					if(distance<5)
					{					
						myTransform.animation.Play("4LegsRoar");
						
						// Cleared at once so the roar and Waitone start only on this frame; number
						// stays 0 for the 2.02 s, leaving the bear standing.
						starttar=false;
						
						StartCoroutine(Waitone(2.02f));

					}
				}	
				if(number==1)
				{	
					distance1=(target2.position-myTransform.position).magnitude;	
					
					if(distance1>5)
					{
						myTransform.animation.Play("walk");
						
						Vector3 direction = (target2.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
		
					}
					
					if(distance1<5)
					{
						// Even with zero delay, number changes only when the coroutine resumes on
						// a later frame, so Waittwo may start on several consecutive frames; each
						// one just sets 2.
						StartCoroutine(Waittwo(0.0f));
					}
				}
				if(number==2)
				{	
					distance2=(target3.position-myTransform.position).magnitude;	
					
					if(distance2>5)
					{
						myTransform.animation.Play("walk");
						
						Vector3 direction = (target3.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
		
					}
			
					if(distance2<5)
					{	
						myTransform.animation.Play("4LegsRoar");
						// Play and a new Waitthree are called every frame while within 5 units;
						// the first to finish moves on about 2.02 s later.
						StartCoroutine(Waitthree(2.02f));
					}
				}
				
				if(number==3)
				{	
					distance3=(target4.position-myTransform.position).magnitude;	
					
					if(distance3>5)
					{
						myTransform.animation.Play("walk");
						
						Vector3 direction = (target4.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
		
					}
			
					if(distance3<5)
					{
						StartCoroutine(Waitfour(0.0f));
					}
				}
				if(number==4)
				{	
					distance=(starttarget.position-myTransform.position).magnitude;	
					
					if(distance>5)
					{
						myTransform.animation.Play("walk");
						
						Vector3 direction = (starttarget.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						// The return leg walks at a fixed 3 units/s.
						myTransform.position+=myTransform.forward*3*Time.deltaTime;
		
					}
			
					if(distance<5)
					{
						// Reaching starttarget restarts the loop at target2; starttar is already
						// false, so the opening roar does not repeat.
						StartCoroutine(Waitone(0.0f));
					}
				}
				
			}
		}	
	}
	
	void OnTriggerEnter(Collider col)
	{
		if(col.tag == "Bullet")
		{
			Destroy(col.gameObject);
			
			triggerenter=true;
			
			StartCoroutine(Wait(1.0f));
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.tag == "Bullet")
		{
			
			Destroy(collision.gameObject);
			
			hitstatus=true;
			
			count=count+1;
		}
	}	
	
	IEnumerator Waitattack ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		if(!death)
		{	
			GUI_Controller.missioncomplete=false;
			GUI_Controller.missionfailed=true;
		}
	}
	
	IEnumerator Wait ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		GUI_Controller.missioncomplete=false;
		GUI_Controller.missionfailed=true;
	}
	
	IEnumerator Waitone ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		number=1;
	}
	
	IEnumerator Waittwo ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		number=2;
	}
	
	IEnumerator Waitthree ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		number=3;
	}
	
	IEnumerator Waitfour ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		number=4;
	}
	
	IEnumerator waithit()
	{
		myTransform.animation.Play("4LegsGetHit");	
		
		// After 0.3 s of hit reaction the bear switches to chasing the player.
		yield return new WaitForSeconds(0.3f);
		
		attackmode=true;
		
		hitstatus=false;
	}
}
