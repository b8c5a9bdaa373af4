using UnityEngine;
using System;

public class MyShipController : MonoBehaviour {


	public GameObject DetonatorInsanity;
	public float MaximumShipSpeed;  // Maximum Ship Speed To be set From the Editor
	public float CurrentShipSpeed;	// Current speed Of the Ship
	public GameObject EngineSound;  // The Boat Engine Sound
	public GameObject MyCannon; // The Ship Cannnon To Be rotated
	public GUITexture FireButton;
	private bool engine=true; // This Varaible is TO check if the Engine has been started or not
	public GameObject ExplosiveArm;  // This game Object is to be textured with the Sam from explosive Graphic
	public GameObject CannonFireSound; // Just A Sound Control for Firing
	public Vector2 TotalRotation = Vector2.zero; // This is To know how much we have rotated the Ship
	public float MyHealth; // Ship Helath
	private Quaternion originalRotation = new Quaternion(0, 0, 0, 0); // Original Rotation of An Arm When we are not touching anything
	public GameObject FireBallRed; // Red fIre ball 
	public GameObject FireBallBlue; // Blue fIre ball
	public DateTime NextCannonBallReloadTime;  // NExt Time we Can Reload
	public Transform CannonRotationArround;		// Position Of Ship - Where We want Our cannon to Be Rotated around
	public GameObject Shell; // Just A Dummy game Object for Rotation Purpose - Reposiitoned in Editor

	public int NumberOfCrew; // Each Time We fire Cannnon We lose One Number Of crew
	public enum AmmoType {NormalAmmo,PowerAmmo}  // each Type of Damge Has AMmo Type - Means Must Be Fired By a particular Type Of AMmot
	public AmmoType SelectedAmmotype = AmmoType.NormalAmmo; // Selected Ammo Type at begining

	public float CannonReadyInterval
	{
		get
		{
			return 0.3f; // This is again Shooting Every 0.3 seconds
		}
	}

	void Awake()
	{
		CannonFireSound= GameObject.Find("CannonFireSound");
		NumberOfCrew = 60; // Intialize to 60
		MaximumShipSpeed = 20f;
		MyHealth = 10; //intializr to 10
		originalRotation = MyCannon.transform.localRotation; // Intialize the Rotation of CannonBall to Original Rotation	
		SelectedAmmotype = AmmoType.NormalAmmo; // Selected Amomo Type At Start is Normal
		
	
	}

	/// <summary>
	/// Fires one ball of the selected ammo type, at most once every CannonReadyInterval seconds of
	/// wall-clock time.
	/// </summary>
	public void Shoot()
	{

		// DateTime.Now is not affected by Time.timeScale, so the cooldown keeps running while the
		// game is paused.
		if(DateTime.Now > NextCannonBallReloadTime) // Right After 0.3 seconds time is equal to reload time Then Only We Can Fire - This is to avoid the repeat Shooting
		{
		
			NextCannonBallReloadTime = DateTime.Now.AddSeconds(CannonReadyInterval); // Each Time we fire we increment the Reload Time By Reload Interval Time At This point it will be 0.3 seconds
			GameObject MyCannonBall = null;
		
			GameObject CloneCannon;
			if(SelectedAmmotype == AmmoType.NormalAmmo) // If the selected Ammo Type is Normal
			{
			
					CloneCannon = GameObject.Find("CannonBall"); //  Find The normal Cannon Ball From The Scene - Orignal Blurrpint 
				// Level 1 never uses up ammo; every other level spends one shot and asks for more
				// when it is empty.
				if(GameModel.getInstance().GetCurrentLevel().Id != 1) // If tutorial no need to check if Noof AMmo Has Been Exhausted
				{
					if(GameModel.getInstance().NoOfNormalAmmo <= 0) // If No of Normal Ammo Exhausted
					{
						gameObject.GetComponent<GUIModel>().CurrentGUI = GUINames.AMMOASKFORM; //  and Set the GUI to ASk The Player Or Tell the Player You Are out of Ammo
						// Pausing time at zero stops physics until the ammo form sets the scale
						// back.
						Time.timeScale = 0;
						return;
					}
					GameModel.getInstance().NoOfNormalAmmo = GameModel.getInstance().NoOfNormalAmmo - 1; // Each Fire -- Reduce in Amo #
				}
			}
			else{
		
					CloneCannon = GameObject.Find("CannonBallBlue"); // Fidn the Blue ball if The Selectd MAmmot is Power
				if(GameModel.getInstance().GetCurrentLevel().Id != 1) // if Tutorial no Need to check for out of Anmo
				{
					if(GameModel.getInstance().NoOfPowerAmmo <= 0) // If No of Powre Ammo Is exhausted then Ask The player that he is out of Ammo
				    {
						gameObject.GetComponent<GUIModel>().CurrentGUI = GUINames.AMMOASKFORM;
						Time.timeScale = 0; // Stop Boat Movement
						return;
					}
					GameModel.getInstance().NoOfPowerAmmo = GameModel.getInstance().NoOfPowerAmmo - 1; // Each Fire - Reduce Ammo Count
				}
			}
			
			if(CloneCannon != null) // Null pointer Exception Check
			{
				// The ball appears 2.5 units along the cannon's up axis so it does not start
				// inside the cannon.
				MyCannonBall = (GameObject)Instantiate(CloneCannon, MyCannon.transform.position + MyCannon.transform.up*2.5f, gameObject.transform.rotation);  // If not null then just Instantiate - Create a Clone of The Same position
				if(SelectedAmmotype == AmmoType.NormalAmmo) // Set the Tag For Future Reference - FOr Collosion Detection
				{
					// Tags decide which kind of hit the collision code reports. This ship loses
					// health only from "ThrownBall".
					MyCannonBall.tag = "ThrownBall";
				}
				else{
						MyCannonBall.tag = "ThrownPowerBall";
				}
				MyCannonBall.rigidbody.isKinematic = false;  // Set the Cannon B all to Move Around -- Was In kinamtic mode Before -- Means Was not Able To Move Around
			}
			// Speed is a fixed 100 along the Shell's up axis, so aiming depends on the Shell
			// turning with the cannon.
			MyCannonBall.rigidbody.velocity = Shell.transform.up*100f; // Wha The CannonBall to Move Somewhere --**** Velocitty IS the Direction of Movement **** Shell has direction of the Gun
		
		
			GameObject Explodder =(GameObject) Instantiate(ExplosiveArm, MyCannon.transform.position + MyCannon.transform.up*2.5f, gameObject.transform.rotation); // Create the Explosion

		
			Destroy(Explodder,3); //Remve Explosion from the Scene
		
			Destroy(MyCannonBall,8); // Remove Cannon Ball From the Scene
			CannonFireSound.audio.Play(); // Just Fire Sound

		}
	

	}


	void ShipSpeedAndRotationControl()
	{
		// Readings beyond ±1 come from shakes rather than tilt, so that frame leaves speed and
		// velocity unchanged.
		if (Mathf.Abs(Input.acceleration.y) <= 1) // Must be Between 1 or -1
		{ // Move if the Acceleration is not less than one Or Greater Than Minus On -- Since Acceleration is inside this minus One / to one
			// Adds acceleration.y + 0.6 every frame, so a resting tilt near -0.6 holds the speed.
			// Example: y = -0.2 adds 0.4 per frame until the speed reaches the cap.
			CurrentShipSpeed = CurrentShipSpeed + (Input.acceleration.y +0.6f)* 1f;  //If the Acceleratiion is more than 0.6 then it means We are Less Lower To The Ground
			if(CurrentShipSpeed > MaximumShipSpeed) // Set the ship to Be Moving in a Speed In A Range
			{
				CurrentShipSpeed = MaximumShipSpeed;
			} 
			else if (CurrentShipSpeed < -MaximumShipSpeed)
			{
				CurrentShipSpeed = -MaximumShipSpeed;
		    }
			rigidbody.velocity = transform.forward * CurrentShipSpeed; // Set the Direction of movemen tTo side ways and and multipy it by the speed... this will only move from teh center of the Shiip
		}
		
		//FOr Rotation -- Only Taking Input ranging from OE to Minus One -> Means Will not work above and below those levels
		if(Mathf.Abs(Input.acceleration.x) <= 1) // Between One to Minus On Change rotation
		{
			
			float Rotation = 0.5f *-Input.acceleration.x; // Set the Rotation To Move Left and Right
			// The two negations cancel, so the turn rate is 0.5 times acceleration.x, in radians
			// per second.
			rigidbody.angularVelocity = transform.up * Rotation * -1; // Set the Rotation -- Mutipler it with -1 To Invert the Direction
		}
	
	}

	void WeaponControl()
	{
		foreach(Touch TouchInteract in Input.touches) // WE can have Multi Touch Now -- Get all Touches from All finger And for Each Touch Check to See if it is Double Tap - Only When did Very strat show and it is not yet ended
		{
			if(TouchInteract.tapCount == 2 && TouchInteract.phase == TouchPhase.Began) // If Double Click
			{
				
				Shoot();
			
			}



			// Tries the move first, so a drag that would leave the allowed arc is ignored in full
			// and not cut at the edge.
			Vector2 temp = new Vector2(TotalRotation.x + TouchInteract.deltaPosition.x * 5 * Time.deltaTime, TotalRotation.y + TouchInteract.deltaPosition.y * 5 * Time.deltaTime);
			print(TotalRotation.y);
			// Bounds in degrees: -50 to 50 side to side, and -33 to 24 up and down.
			if(temp.x < 50 && temp.x > -50 && temp.y < 24 && temp.y > -33) // Left right Rotation can be from minus 50 to plus 50 and Up Down Rotation Can be From -33 to 24 degree
			{
				// TotalRotation is the only record of how far the cannon has turned. The transform
				// itself is never read back to check the limits.
				TotalRotation.x = TotalRotation.x + TouchInteract.deltaPosition.x * 5 * Time.deltaTime; // Ths is not Reknology but Just to kep track
				TotalRotation.y = TotalRotation.y + TouchInteract.deltaPosition.y * 5 * Time.deltaTime;
				// Both turns pivot on CannonRotationArround, so the cannon swings around the ship
				// rather than spinning in place.
				MyCannon.transform.RotateAround (CannonRotationArround.transform.position, -MyCannon.transform.forward, TouchInteract.deltaPosition.y * 5 * Time.deltaTime); // Rotate in Y or up Down Diection
				MyCannon.transform.RotateAround (CannonRotationArround.transform.position, MyCannon.transform.right, TouchInteract.deltaPosition.x * 5 * Time.deltaTime); // Rotate in X or Left- Right Direction
			}
		
		}
	
		

		
	}
	/// <summary>
	/// Wraps the angle by one turn only, then clamps it. Example: -400 becomes -40 before the
	/// clamp.
	/// </summary>
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
	
		return Mathf.Clamp (angle, min, max);
	}
	void Update () {
		
		// Keeps the ship height between 2 and 5 so collisions and tilt cannot sink it or lift it
		// out of the water.
		if(transform.position.y < 2) // If Rolls or goes under the water - Set back to Orignal Height
		{
			transform.position = new Vector3(transform.position.x,2,transform.position.z);
		}
		if(transform.position.y > 5) // SAme goes for not Falling from the Sky
		{
			transform.position = new Vector3(transform.position.x,5,transform.position.z);
		}

		ShipSpeedAndRotationControl(); // Independent Modules To Call To Separate Modules
		WeaponControl();  // Independent Modules To Call To Separate Modules
	}
	
	
	private void ShowMessage(string s)
	{
		GUIText MyMessage = GameObject.Find("TestMessage").guiText; // FInd This Gui text from the Scene
		MyMessage.text = s;
	}
	void OnCollisionEnter(Collision Other)
	{
		if(Other.gameObject.tag == "ThrownBall")  // WHIle Gazing Or passing - Check for Collision - Slap ! Lost Half 
		{
			// Each hit takes 0.5, so starting health 10 fails the mission after 20 hits.
			MyHealth = MyHealth -0.5f; // Lose half a health point
			print ("reduced");
			Destroy (Other.gameObject); // Destroy the Ball Aftre Coliisiomn
			GameObject.Find ("MyShipBlastAudio").audio.Play(); // Play Blast Sound
		

			// The blast is placed 10 units in front of the main camera, not at the point of
			// contact, so it is always in view.
			GameObject Exploder = (GameObject) Instantiate(DetonatorInsanity, Camera.mainCamera.transform.position + Camera.mainCamera.transform.forward*10, gameObject.transform.rotation); // Blast IT the Collision
			Destroy(Exploder,2); // Remove Explosion after Tw seconds
		
			// The check uses < 0.5 rather than <= 0, so the mission fails as soon as less than one
			// hit's worth of health is left.
			if(MyHealth < 0.5f)  // If My Health Is less then 0.5 - TEll That I Am Not Able To Fight Anymore
			{
				gameObject.GetComponent<GUIModel>().BattleResult("Failed");
			}


		}
	}
}
