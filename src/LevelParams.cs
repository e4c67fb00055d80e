/// <summary>
/// Which level: its type, number and part (a floor of a house); the part is 0 where it is not given.
/// </summary>
[System.Serializable]
public class LevelParams
{
	public PrefsKeys.LevelType type;
	public int number;
	public int partNumber;

	public LevelParams(PrefsKeys.LevelType type, int number, int partNumber = 0)
	{
		this.type = type;
		this.number = number;
		this.partNumber = partNumber;
	}

	// "House_1_0"; Levels.getLevelByString reads it back
	public string makeString()
	{
		return type.ToString() + "_" + number + "_" + partNumber;
	}
}
