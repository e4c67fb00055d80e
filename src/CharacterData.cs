/// <summary>
/// A playable character as the scene describes it: name, price, stats, the scale of the items it wears, and
/// its state in prefs (the state it starts in until prefs hold one).
/// </summary>
[System.Serializable]
public class CharacterData
{
	public string displayName;
	public int gold;
	public int gems;
	public StuffParams prefsParams;
	public WalkingStatsSerializable walkingStats = new WalkingStatsSerializable();
	public AttackPlayerStatsSerial attackStats = new AttackPlayerStatsSerial();

	public float hatScale = 1f;
	public float collarScale = 1f;
	public float glassesScale = 1f;
	public float shoesScale = 1f;
}
