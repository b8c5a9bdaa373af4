/// <summary>
/// Holds a level's id and enemy count; GameModel gives it five enemies per id.
/// </summary>
public class Level {

	public int Id;
	public int MaxEnemy;
}
