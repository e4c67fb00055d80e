/// <summary>
/// A character's attack.
/// </summary>
public class AttackStats
{
	public enum AttackType { Normal };
}
