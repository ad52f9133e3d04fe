// Placeholder: namespace TaltaDex.Maps.GoogleV2 is only imported (using), nothing from it is used; this type makes it exist.
namespace TaltaDex.Maps.GoogleV2
{
	internal static class GoogleV2NamespacePlaceholder {}
}
