// Stand-in for Xam.Plugins.Settings: the app imports its namespaces but calls none of their
// members, so each namespace holds one internal marker type and nothing else.
namespace Plugin.Settings
{
    internal static class NamespaceMarker { }
}

namespace Plugin.Settings.Abstractions
{
    internal static class NamespaceMarker { }
}
