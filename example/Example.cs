// The engine's part for the game's scripts: builds each scene when the game loads it, runs the
// frames, and hands in the player's taps, keys and shots, one command a line from standard input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Example {

	/// <summary>The build order: MainMenu, Levels, then Level1_1..Level1_6 up to Level4_5 at 24.</summary>
	public static readonly string[] Levels=new[] { "MainMenu", "Levels" }
		.Concat(Enumerable.Range(0,23).Select(i => "Level"+(i/6+1)+"_"+(i%6+1))).ToArray();
	
	public static void Main()
	{
		Engine.Start(Levels,Build);
		
		string line;
		while(!Engine.quit && (line=Console.ReadLine())!=null)
		{
			Console.WriteLine("> "+line);
			try
			{
				Run(line);
			}
			catch(Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("commands: tap X Y, key NAME, fire, hit NAME, graze NAME, wait S");
			}
		}
	}
	
	/// <summary>One command, then its frames.</summary>
	public static void Run(string command)
	{
		string[] words=command.Split(' ',StringSplitOptions.RemoveEmptyEntries);
		switch(words[0])
		{
			case "tap": Engine.Tap(float.Parse(words[1]),float.Parse(words[2])); break;
			case "key": Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
			case "fire": Engine.Fire(); break;
			case "hit": Shoot(words[1],false); break;
			case "graze": Shoot(words[1],true); break;
			case "wait":
				for(int i=1;i<float.Parse(words[1])*50;i++)
					Engine.Frame();
				break;
			default: throw new FormatException();
		}
		Engine.Frame();
	}
	
	/// <summary>Pulls the trigger, and a bullet strikes the object's collider, or enters its trigger collider.</summary>
	static void Shoot(string name, bool trigger)
	{
		Engine.Fire();
		
		GameObject target=GameObject.Find(name);
		if(!target)
		{
			Console.WriteLine("no "+name+" here");
			return;
		}
		GameObject bullet=new GameObject("Bullet");
		bullet.tag="Bullet";
		Collider collider=bullet.AddComponent<Collider>();
		
		if(trigger)
			target.SendMessage("OnTriggerEnter",collider);
		else
			target.SendMessage("OnCollisionEnter",new Collision(bullet));
	}
	
	public static void Build(string scene)
	{
		GameObject camera=new GameObject("Main Camera");
		Add<Camera>(camera);
		GameObject ads=new GameObject("Ads");
		Add<GoogleMobileAdsDemoScript>(ads);
		
		if(scene=="MainMenu" || scene=="Levels")
		{
			GameObject menu=new GameObject(scene);
			Add<AudioSource>(menu);
			if(scene=="MainMenu")
				Add<Menu_GUI>(menu).Ads=ads;
			else
				Add<LevelSelect>(menu).Ads=ads;
			return;
		}
		
		// One hunting ground for every level: the player at the middle, the animals around.
		Add<Terrain>(new GameObject("Terrain"));
		GameObject player=new GameObject("Player");
		player.tag="Player";
		player.transform.position=new Vector3(0,1,0);
		camera.transform.position=player.transform.position;
		Add<FPSInputController>(player);
		
		// 50 units off and facing away, it takes about five seconds to reach biting range.
		BearAttack charging=Animal<BearAttack>("ChargingBear",0,50);
		charging.myTransform=charging.transform;
		charging.target=player.transform;
		
		BearIdle sleeping=Animal<BearIdle>("SleepingBear",-50,50);
		sleeping.myTransform=sleeping.transform;
		sleeping.target=player.transform;
		
		BearWAlk walking=Animal<BearWAlk>("WalkingBear",40,-60);
		walking.myTransform=walking.transform;
		walking.player=player.transform;
		walking.starttarget=Waypoint(40,-40);
		walking.target2=Waypoint(70,-40);
		walking.target3=Waypoint(70,-10);
		walking.target4=Waypoint(40,-10);
		
		PantherController1 panther=Animal<PantherController1>("Panther",-40,-60);
		panther.myTransform=panther.transform;
		panther.starttarget=Waypoint(-40,-40);
		panther.target2=Waypoint(-70,-40);
		panther.target3=Waypoint(-70,-10);
		panther.target4=Waypoint(-40,-10);
		
		GameObject gui=new GameObject("GUI");
		Add<AudioSource>(gui);
		Add<GUI_Controller>(gui).hint="Hunt down the three bears and the panther.";
		Add<BearCounter>(gui).huntanimal=4;
		
		GameObject water=new GameObject("Water");
		Add<PlanarReflection>(water);
		Add<WaterBase>(water);
		GameObject tile=new GameObject("WaterTile");
		tile.transform.parent=water.transform;
		Add<WaterTile>(tile);
	}
	
	static T Animal<T>(string name, float x, float z) where T : Component, new()
	{
		GameObject animal=new GameObject(name);
		animal.tag="Enemy";
		animal.transform.position=new Vector3(x,0,z);
		Add<Animation>(animal);
		Add<Hit_Body>(animal);
		return Add<T>(animal);
	}
	
	static Transform Waypoint(float x, float z)
	{
		GameObject point=new GameObject("Waypoint");
		point.transform.position=new Vector3(x,0,z);
		return point.transform;
	}
	
	/// <summary>Adds the component, and a blank placeholder named after each public Texture, GUIStyle or AudioClip field left empty.</summary>
	static T Add<T>(GameObject owner) where T : Component, new()
	{
		T component=owner.AddComponent<T>();
		foreach(FieldInfo field in typeof(T).GetFields())
		{
			object blank=field.FieldType==typeof(Texture) ? new Texture { name=field.Name }
				: field.FieldType==typeof(AudioClip) ? new AudioClip { name=field.Name }
				: field.FieldType==typeof(GUIStyle) ? (object)new GUIStyle { name=field.Name } : null;
			if(blank!=null && field.GetValue(component)==null)
				field.SetValue(component,blank);
		}
		return component;
	}
}
