// Stand-in for OpenNETCF.Extensions: the app imports the namespace but calls none of its
// members, so it holds one internal marker type and nothing else.
namespace OpenNETCF.Extensions
{
    internal static class NamespaceMarker { }
}
