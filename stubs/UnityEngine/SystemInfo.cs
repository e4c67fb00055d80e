// Stands in for the engine's SystemInfo: the device's unique identifier.
namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier = System.Guid.NewGuid().ToString("N");
	}
}
