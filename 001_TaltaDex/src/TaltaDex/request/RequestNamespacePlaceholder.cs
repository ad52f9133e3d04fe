// Placeholder: namespace TaltaDex.request is only imported (using), nothing from it is used; this type makes it exist.
namespace TaltaDex.request
{
	internal static class RequestNamespacePlaceholder {}
}
