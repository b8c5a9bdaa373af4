using UnityEngine;

public class GameModel {

	private static GameModel instance;
	public int NoOfNormalAmmo;
	public int NoOfPowerAmmo;

	public static GameModel getInstance()
	{
		if(instance == null)
		{
			instance = new GameModel();
			instance.ResetCurrentLevel();
		}
		return instance;
	}

	// The level whose id was last stored under "CurrentLevel"; every id gives a level, 5 more enemies each.
	public Level GetCurrentLevel()
	{
		int LevelId = PlayerPrefs.GetInt("CurrentLevel");
		return new Level { Id = LevelId, MaxEnemy = LevelId * 5 };
	}

	// Every level starts with full ammo.
	public void ResetCurrentLevel()
	{
		NoOfNormalAmmo = 20;
		NoOfPowerAmmo = 5;
	}
}
