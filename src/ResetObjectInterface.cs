/// <summary>
/// A scene object that ObjectInitializer puts back to its start state when the level starts.
/// </summary>
public interface ResetObjectInterface
{
	void reset();
}
