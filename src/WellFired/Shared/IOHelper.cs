/*
 * Provides a concrete IIOHelper type that adds no members of its own.
 */
namespace WellFired.Shared
{
	public class IOHelper : IIOHelper
	{
	}
	
}
