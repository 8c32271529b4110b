// Stand-in for GMap.NET's namespaces GMap.NET.Internals and GMap.NET.WindowsForms.Markers: written from the calls in
// this tree, which names them only in using lines. Each holds one internal placeholder so that the namespace exists.
namespace GMap.NET.Internals
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace GMap.NET.WindowsForms.Markers
{
    internal static class NamespacePlaceholder
    {
    }
}
