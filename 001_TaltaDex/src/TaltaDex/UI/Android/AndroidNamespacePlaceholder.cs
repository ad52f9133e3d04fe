// Placeholder: namespace TaltaDex.UI.Android is only imported (using), nothing from it is used; this type makes it exist.
namespace TaltaDex.UI.Android
{
	internal static class AndroidNamespacePlaceholder {}
}
