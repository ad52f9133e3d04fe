// Placeholder: namespace TaltaDex.Maps is only imported (using), nothing from it is used; this type makes it exist.
namespace TaltaDex.Maps
{
	internal static class MapsNamespacePlaceholder {}
}
