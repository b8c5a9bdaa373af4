// The host: does the Unity engine's part for the scripts in src/. It builds the two scenes, runs the
// frames and hands the commands read from standard input on as the phone's input, one line each.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;

public static class Program {

	static string scene;

	public static void Main()
	{
		Load("LevelSelect"); // the first scene of the build
		string line;
		while((line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	// Builds the scene in place of the old one, with the fields set as the editor would, then calls
	// Awake and Start on every object.
	public static void Load(string name)
	{
		scene = Application.loadedLevelName = name;
		GameObject.all.Clear();
		GUI.shown.Clear();
		if(name == "LevelSelect")
		{
			new GameObject("LevelGUI").AddComponent<LevelGUI>();
		}
		else
		{
			GameObject ship = new GameObject("MyShip");
			ship.transform.position = new Vector3(0, 3, 0);
			ship.AddComponent<Rigidbody>();
			ship.AddComponent<GUIModel>();
			MyShipController controller = ship.AddComponent<MyShipController>();
			controller.MyCannon = controller.Shell = new GameObject("Cannon");
			controller.MyCannon.transform.position = new Vector3(0, 5, 2);
			controller.CannonRotationArround = ship.transform;
			controller.ExplosiveArm = new GameObject("ExplosiveArm");
			controller.DetonatorInsanity = new GameObject("DetonatorInsanity");
			new GameObject("CannonFireSound").AddComponent<AudioSource>();
			new GameObject("MyShipBlastAudio").AddComponent<AudioSource>();
			new GameObject("CannonBall").AddComponent<Rigidbody>().isKinematic = true;
			new GameObject("CannonBallBlue").AddComponent<Rigidbody>().isKinematic = true;
			Camera.mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
		}
		foreach(GameObject o in GameObject.all.ToList()) o.SendMessage("Awake");
		foreach(GameObject o in GameObject.all.ToList()) o.SendMessage("Start");
	}

	// Does one command, runs its frames and returns the line that tells what the game shows.
	public static string Run(string line)
	{
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float a = word.Length > 1 ? float.Parse(word[1]) : 0, b = word.Length > 2 ? float.Parse(word[2]) : 0;
		GameObject ship = GameObject.Find("MyShip");
		int frames = 1;
		switch(word.FirstOrDefault())
		{
		case "click": GUI.click = new Vector2(a, b); break;
		case "tilt": Input.acceleration = new Vector3(a, b, 0); break;
		case "tap": Input.touches = new[] { new Touch { tapCount = 2, phase = TouchPhase.Began } }; break;
		case "drag": Input.touches = new[] { new Touch { tapCount = 1, phase = TouchPhase.Moved, deltaPosition = new Vector2(a, b) } }; break;
		case "hit": ship?.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("EnemyBall") { tag = "ThrownBall" } }); break;
		case "power": if(ship != null) ship.GetComponent<MyShipController>().SelectedAmmotype = MyShipController.AmmoType.PowerAmmo; break;
		case "wait": frames = (int)a; break;
		case "screen": Screen.width = (int)a; Screen.height = (int)b; break;
		default: return "unknown command: " + line;
		}
		for(int i = 0; i < frames; i++)
			Frame();
		return Report();
	}

	static void Frame()
	{
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.time += Time.deltaTime;
		Thread.Sleep(TimeSpan.FromSeconds(Time.deltaTime));
		GUI.shown.Clear();
		foreach(GameObject o in GameObject.all.ToList()) o.SendMessage("Update");
		foreach(GameObject o in GameObject.all.ToList()) o.SendMessage("OnGUI");
		GameObject.all.RemoveAll(o => o.destroyed);
		Input.touches = new Touch[0];
		GUI.click = null;
		if(Application.loadedLevelName != scene)
			Load(Application.loadedLevelName);
	}

	static string Report()
	{
		string shown = scene + " [" + string.Join(" ", GUI.shown) + "]";
		GameObject ship = GameObject.Find("MyShip");
		if(ship == null)
			return shown;
		MyShipController controller = ship.GetComponent<MyShipController>();
		GameModel model = GameModel.getInstance();
		return string.Format("{0} speed {1:0.##} velocity {2} turn {3} health {4} ammo {5}/{6} aim {7} balls {8} shots {9} timeScale {10}",
			shown, controller.CurrentShipSpeed, ship.rigidbody.velocity, ship.rigidbody.angularVelocity, controller.MyHealth,
			model.NoOfNormalAmmo, model.NoOfPowerAmmo, controller.TotalRotation, GameObject.all.Count(o => o.tag.StartsWith("Thrown")),
			GameObject.Find("CannonFireSound").audio.plays, Time.timeScale);
	}
}
