// Stand-in for the SimpleJSON library: the scripts name its namespace and call nothing in it, so
// it holds one internal marker type only, which gives the namespace a place in this assembly.
namespace SimpleJSON
{
	internal static class NamespaceMarker
	{
	}
}
