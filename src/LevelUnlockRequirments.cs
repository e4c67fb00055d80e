/// <summary>
/// A level opens once the required level has this many stars (or when it is bought with gems).
/// </summary>
[System.Serializable]
public class LevelUnlockRequirments
{
	public LevelParams level;
	public int stars;
}
