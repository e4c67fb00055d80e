// Stands in for the namespaces UnityExtension and AdvancedSettings, which two files import and nothing uses.
namespace UnityExtension
{
}

namespace AdvancedSettings
{
}
