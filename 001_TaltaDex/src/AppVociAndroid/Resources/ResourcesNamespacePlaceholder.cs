// Placeholder: namespace AppVociAndroid.Resources is only imported (using), nothing from it is used; this type makes it exist.
namespace AppVociAndroid.Resources
{
	internal static class ResourcesNamespacePlaceholder {}
}
