namespace WellFired.Shared
{
	/// <summary>
	/// What IOHelper implements; it declares no members.
	/// </summary>
	public interface IIOHelper
	{
	}
}
