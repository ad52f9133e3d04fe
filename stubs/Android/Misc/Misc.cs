// Stands in for Mono.Android's framework constant holders (Android.Manifest, Android.Resource), Android.Preferences,
// and placeholders for namespaces the code only imports (Android.Provider, Android.Net.Wifi, Android.Test.Mock,
// Xamarin.Android.Net, Square.Picasso, Refractored.PagerSlidingTabStrip).
namespace Android
{
	public sealed class Manifest
	{
		public sealed class Permission
		{
			public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
		}
	}

	// The framework's resource ids (real values, so they never collide with the app's 0x7f...... ids).
	public sealed class Resource
	{
		public sealed class Attribute
		{
			public const int ActionBarSize = 16843499, ScrollX = 16842962, ScrollY = 16842963, StateActivated = 16843518,
				StateActive = 16842914, StateChecked = 16842912, StateEnabled = 16842910, StateFocused = 16842908,
				StateHovered = 16843623, StateLongPressable = 16843324, StatePressed = 16842919, StateSelected = 16842913,
				StateWindowFocused = 16842909;
		}
		public sealed class Id
		{
			public const int Content = 16908290, Home = 16908332, Icon = 16908294, TabHost = 16908306, Tabs = 16908307,
				TabContent = 16908305, Text1 = 16908308, List = 16908298;
		}
		public sealed class Layout
		{
			public const int SimpleListItem1 = 17367043;
		}
	}
}

namespace Android.Preferences
{
	public class PreferenceManager : Java.Lang.Object
	{
		public static Android.Content.ISharedPreferences GetDefaultSharedPreferences (Android.Content.Context context)
			=> context.GetSharedPreferences (context.PackageName + "_preferences", Android.Content.FileCreationMode.Private);
	}
}

namespace Android.Provider { public static class Settings { public const string ActionLocationSourceSettings = "android.settings.LOCATION_SOURCE_SETTINGS"; } }
namespace Android.Net.Wifi { public class WifiManager : Java.Lang.Object { } }
namespace Android.Test.Mock { public class MockContext : Android.Content.ContextWrapper { } }
namespace Xamarin.Android.Net { public class AndroidClientHandler : System.Net.Http.HttpClientHandler { } }
namespace Square.Picasso { public class Picasso : Java.Lang.Object { } }
namespace Refractored.PagerSlidingTabStrip { public class PagerSlidingTabStrip : Java.Lang.Object { } }
