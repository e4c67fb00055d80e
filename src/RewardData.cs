
/// <summary>
/// A reward of gold and gems.
/// </summary>
public class RewardData
{
	public enum RewardType {Money};

	public RewardType type = RewardType.Money;
	public int gold;
	public int gems;
}
