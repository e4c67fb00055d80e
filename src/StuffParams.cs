/// <summary>
/// One character or item's state in prefs: which it is, and whether it is shown, unlocked, bought and worn.
/// </summary>
[System.Serializable]
public class StuffParams
{
	public PrefsKeys.StuffType type;
	public int number;
	public bool visible;
	public bool unlocked;
	public bool purchased;
	public bool used;

	public StuffParams(PrefsKeys.StuffType type, int number, bool visible, bool unlocked, bool purchased, bool used)
	{
		this.type = type;
		this.number = number;
		this.visible = visible;
		this.unlocked = unlocked;
		this.purchased = purchased;
		this.used = used;
	}
}
