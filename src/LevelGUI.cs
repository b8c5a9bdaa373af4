/*
 * Draws a menu laid out for 1280x800 and scaled to the real screen each frame, showing either the
 * level map or a mission result screen chosen by CurrentGUI. Start restores that choice from the
 * PlayerPrefs key "CurrentGUI", so whatever sets that key before this scene loads picks the screen
 * shown. Starting a level stores its id under "CurrentLevel" and loads the "Main" scene.
 */
using UnityEngine;

public class LevelGUI : MonoBehaviour {

	public UnityEngine.GUISkin MySkin;
	public GUINames CurrentGUI = GUINames.LEVELS;
	
	public static float originalWidth = 1280;  // define here the original resolution
	public static float originalHeight = 800; // you can modify these values
	
	public static Vector3 scale = Vector3.zero;  //Internal
   
   

     	public void  ScaleScreen (){
                   
      // On a 1920x1200 screen both factors are 1.5, so a 150-wide button at (100,100) is drawn 225
      // wide at (150,150).
      scale.x = Screen.width/originalWidth; // calculate hor scale
      scale.y = Screen.height/originalHeight; // calculate vert scale
      scale.z = 1;
      // substitute matrix - only scale is altered from standard
      GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
        
   }
	void Start () {
		GameModel.getInstance().ResetCurrentLevel();
		// A missing key reads as 0, which casts to whichever GUINames member has value 0.
		CurrentGUI = (GUINames) PlayerPrefs.GetInt("CurrentGUI");
	}
	void Update () {
	}
	
	void OnGUI()
	{
		GUI.skin = MySkin;
		// Runs before any control is drawn so every Rect below is given in 1280x800 units.
		ScaleScreen();
		switch(CurrentGUI)
		{

		case GUINames.LEVELS:
			#region Level Select
			GUI.Box(new Rect (0,0, originalWidth, originalHeight), string.Empty,"MainMap");
			if(GUI.Button (new Rect (100, 100, 150, 150), string.Empty,"MapButtonUnlocked"))
			{
				StartGameForThisLevel(1);
			}
			if(GUI.Button (new Rect (300, 500, 150, 150), string.Empty,"MapButtonLocked"))
			{
				StartGameForThisLevel(2);
			}
			if(GUI.Button (new Rect (700, 500, 150, 150), string.Empty,"MapButtonLocked"))
			{
				StartGameForThisLevel(3);
			}
			#endregion

			break;

		case GUINames.MISSION_FAILED_MESSAGE:
			GUI.Box(new Rect (0,0, originalWidth, originalHeight), string.Empty,"MissionFailedMsg");
			if(GUI.Button(new Rect (380, 600, 200, 70), string.Empty, "RetreatButton" ))
			{
				StartGameForThisLevel(GameModel.getInstance().GetCurrentLevel().Id);
			}
			if(GUI.Button(new Rect (600, 600, 200, 70), string.Empty, "AbortButton" ))
			{
				// Saving LEVELS keeps the map showing the next time this scene loads.
				PlayerPrefs.SetInt("CurrentGUI",(int) GUINames.LEVELS);
				CurrentGUI = GUINames.LEVELS;
			}
			break;

		case GUINames.MISSON_ACCOMPLISHED_MESSAGE:
			GUI.Box(new Rect (0,0, originalWidth, originalHeight), string.Empty,"MissionSuccessMsg");
			if(GUI.Button(new Rect (380, 600, 200, 70), string.Empty, "AbortButton" ))
			{
				PlayerPrefs.SetInt("CurrentGUI",(int) GUINames.LEVELS);
				CurrentGUI = GUINames.LEVELS;
			}
			if(GUI.Button(new Rect (600, 600, 200, 70), string.Empty, "NextMissonButton" ))
			{
				// Moves on to the level whose id is one past the current one.
				StartGameForThisLevel(GameModel.getInstance().GetCurrentLevel().Id +1);
			}
		    
			break;

		
		}
	}
	
	public void StartGameForThisLevel(int LevelId)
	{
		PlayerPrefs.SetInt("CurrentLevel",LevelId);
		print (GameModel.getInstance().GetCurrentLevel().MaxEnemy);
		Application.LoadLevel("Main");
	}
}
