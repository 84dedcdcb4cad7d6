/*
 * Bear that starts idle and ignores GUI_Controller.start until FPSInputController.gunfire is seen.
 * While idle it loops an idle animation. Once the player fires, it either takes the hit (when
 * Hit_Body.killedname matches its name) or roars and leaves idle for good 1.6 seconds later. After
 * that it checks for death on count alone, plays a 0.3-second hit reaction, and otherwise runs at
 * target or bites within 10 units. Each bite frame arms a 2-second mission-failure timer that only
 * death cancels.
 */
using UnityEngine;
using System.Collections;

public class BearIdle : MonoBehaviour {

	
	public Transform target;
	public Transform myTransform;
	
	float distance;
	
	public float rotationSpeed=3.0f;
	public float movespeed=10.0f;
	
	public bool death=false;

	public int count=0;
	public bool hitstatus=false;
	
	public string transformname=string.Empty;
	
	bool animstatus=true;
	
	/// <summary>
	/// Cleared only by waitfire; no code sets it back to true after Start.
	/// </summary>
	bool idlestate=true;
	
	public static bool triggerenter=false;
	
	// Use this for initialization
	void Start () 
	{
		idlestate=true;
		
		count=0;
		
		hitstatus=false;
		
		triggerenter=false;
		
		death=false;
		animstatus=true;
		
		transformname=myTransform.name;
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 position= myTransform.position;
		
		position.y=Terrain.activeTerrain.SampleHeight(position)+myTransform.localScale.y/8;
		myTransform.position = position;
		
		// Stays idle until the player fires. A shot that names this bear counts as a hit; any
		// other shot makes it roar and, after 1.6 s, start charging. A bear killed while idle stays dead.
		if(idlestate && !death)
		{
			if(!FPSInputController.gunfire)
			{
				myTransform.animation.Play("idle4Legs");
			}
			if(FPSInputController.gunfire)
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
				else
				{
					myTransform.animation.Play("2LegsRoar");
					
					// Started on every frame the shot is seen, so the first of these coroutines to
					// finish ends idling 1.6 s after the first such frame.
					StartCoroutine(waitfire());
				}
			}
		}
		
		if(!idlestate)
		{
			if(GUI_Controller.start)
			{
				// Unlike the idle branch, the kill check here does not require Hit_Body.killedname
				// to name this bear.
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
				
				if(!death && !hitstatus)
				{	
					distance=(target.position-myTransform.position).magnitude;	
					
					if(distance>10)
					{
						myTransform.animation.Play("run");
						
						Vector3 direction = (target.position-myTransform.position);
						direction.y=0;
						
						myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
							
						myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
		
					}
					
					if(distance<10)
					{
						myTransform.animation.Play("2LegsBiteAttack");
						
						StartCoroutine(Waitattack(2.0f));
					}
				}
			}	
		}
	}
	
	/// <summary>
	/// Any bullet entering a trigger fails the mission after 1 s, whether the bear is idle or not.
	/// </summary>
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
	IEnumerator Wait ( float waitTime )
	{
		yield return new WaitForSeconds(waitTime);
		
		GUI_Controller.missioncomplete=false;
		GUI_Controller.missionfailed=true;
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
	
	IEnumerator waithit()
	{
		myTransform.animation.Play("4LegsGetHit");	
		
		// The charge resumes 0.3 s after the reaction starts.
		yield return new WaitForSeconds(0.3f);
		
		hitstatus=false;
	}
	
	
	IEnumerator waitfire()
	{
		yield return new WaitForSeconds(1.6f);
		
		idlestate=false;
		
	}
}
