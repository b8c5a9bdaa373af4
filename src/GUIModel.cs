using UnityEngine;

public class GUIModel : MonoBehaviour {

	public GUINames CurrentGUI = GUINames.LEVELS; // LEVELS draws nothing over the battle

	void OnGUI()
	{
		if(CurrentGUI == GUINames.AMMOASKFORM)
		{
			GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3(Screen.width/LevelGUI.originalWidth, Screen.height/LevelGUI.originalHeight, 1));
			GUI.Box(new Rect (0,0, LevelGUI.originalWidth, LevelGUI.originalHeight), string.Empty,"AmmoAskForm");
			if(GUI.Button(new Rect (540, 600, 200, 70), string.Empty, "ResumeButton" ))
			{
				Time.timeScale = 1;
				CurrentGUI = GUINames.LEVELS;
			}
		}
	}

	// Ends the battle: the map scene opens on the failed or the accomplished screen.
	public void BattleResult(string result)
	{
		PlayerPrefs.SetInt("CurrentGUI",(int) (result == "Failed" ? GUINames.MISSION_FAILED_MESSAGE : GUINames.MISSON_ACCOMPLISHED_MESSAGE));
		Application.LoadLevel("LevelSelect");
	}
}
