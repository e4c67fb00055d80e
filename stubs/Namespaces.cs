// Stands in for the namespaces UnityExtension and AdvancedSettings, which two files import and nothing uses.
namespace UnityExtension
{
	// A namespace with no type is not seen by other assemblies.
	internal class Marker
	{
	}
}

namespace AdvancedSettings
{
	internal class Marker
	{
	}
}
