using UnityEngine;

/// <summary>
/// A hat, collar, pair of glasses or set of shoes as the scene describes it: name, price, the points it is
/// centred on (one per shoe) and its state in prefs (the state it starts in until prefs hold one).
/// </summary>
[System.Serializable]
public class StuffData
{
	public string displayName;
	public int gold;
	public int gems;
	public Transform[] CenterPoint;
	public StuffParams prefsParams;
}
