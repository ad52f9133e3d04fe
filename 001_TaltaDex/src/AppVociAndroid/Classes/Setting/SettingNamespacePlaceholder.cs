// Placeholder: namespace AppVociAndroid.Classes.Setting is only imported (using), nothing from it is used; this type makes it exist.
namespace AppVociAndroid.Classes.Setting
{
	internal static class SettingNamespacePlaceholder {}
}
