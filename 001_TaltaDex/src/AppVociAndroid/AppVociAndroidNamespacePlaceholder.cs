// Placeholder: namespace AppVociAndroid is only imported (using), nothing from it is used; this type makes it exist.
namespace AppVociAndroid
{
	internal static class AppVociAndroidNamespacePlaceholder {}
}
