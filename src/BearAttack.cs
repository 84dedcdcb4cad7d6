/*
 * Snaps a bear to the terrain every frame and, once the game has started, drives it at target: it
 * runs while farther than 10 units and bites inside 10 units. Each bite frame arms a 2-second
 * timer that fails the mission unless the bear is dead by then. Bullet collisions raise count and
 * set hitstatus. While Hit_Body.killedname equals this object's name, two or more hits play death
 * once and add to BearCounter.killedBear; otherwise a pending hit plays a 0.6-second reaction that
 * halts the chase. A bullet entering a trigger fails the mission after 1 second.
 */
using UnityEngine;
using System.Collections;

public class BearAttack : MonoBehaviour {

	
	public Transform target;
	public Transform myTransform;
	
	float distance;
	
	public float rotationSpeed=3.0f;
	public float movespeed=10.0f;
	
	public bool death=false;

	public int count=0;
	public bool hitstatus=false;
	
	public string transformname=string.Empty;
	
	/// <summary>
	/// Latches the death branch so BearCounter.killedBear grows only once, even if the name match
	/// holds on later frames.
	/// </summary>
	bool animstatus=true;
	
	public static bool triggerenter=false;
	
	// Use this for initialization
	void Start () 
	{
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
		
		// The pivot sits one eighth of the vertical scale above the ground, e.g. a scale of 4
		// gives 0.5 units.
		float BearHeight=myTransform.localScale.y/8;
		
		position.y=Terrain.activeTerrain.SampleHeight(position)+BearHeight;
		myTransform.position = position;
		
		if(GUI_Controller.start)
		{
			if(Hit_Body.killedname==myTransform.name && animstatus)
			{
				if(count>=2)
				{
					myTransform.animation.Play("4LegsDeath");
					
					death=true;
					animstatus=false;
					
					BearCounter.killedBear++;
				}	
				else if(hitstatus)
				{
					StartCoroutine(waithit());
				}		
			}
			
			
			if(!death && !hitstatus)
			{	
				distance=(target.position-myTransform.position).magnitude;	
				
				if(distance>10)
				{
					myTransform.animation.Play("run");
					
					Vector3 direction = (target.position-myTransform.position);
					// Flattened so the bear only turns about the vertical axis.
					direction.y=0;
					
					myTransform.rotation=Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(direction),rotationSpeed*Time.deltaTime);
						
					myTransform.position+=myTransform.forward*movespeed*Time.deltaTime;
	
				}
				
				// At exactly 10 units neither branch runs. While within range a new failure timer
				// starts every frame, and each one fails the mission after 2 s unless the bear has died.
				if(distance<10)
				{
					myTransform.animation.Play("2LegsBiteAttack");
					
					StartCoroutine(Waitattack(2.0f));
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
		
		yield return new WaitForSeconds(0.6f);
		
		hitstatus=false;
	}
}
