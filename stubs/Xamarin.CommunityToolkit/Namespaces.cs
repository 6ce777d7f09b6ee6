// Stand-in for Xamarin.CommunityToolkit: FentaRia imports these namespaces but uses none of their
// members, so each holds only an internal marker type for the using directives to find.
namespace Xamarin.CommunityToolkit.Extensions
{
    internal static class NamespaceMarker { }
}

namespace Xamarin.CommunityToolkit.UI.Views
{
    internal static class NamespaceMarker { }
}

namespace Xamarin.CommunityToolkit.UI.Views.Options
{
    internal static class NamespaceMarker { }
}
