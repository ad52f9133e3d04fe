// Stands in for the Android Support v4 library's FragmentActivity, ActivityCompat and ContextCompat: the device grants
// every runtime permission, and the answer to a request comes back from the UI queue as on Android.
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;

namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
		public static Permission CheckSelfPermission (Context context, string permission) => Permission.Granted;
	}
}

namespace Android.Support.V4.App
{
	public class FragmentActivity : Activity { }

	public class ActivityCompat : Android.Support.V4.Content.ContextCompat
	{
		public static void RequestPermissions (Activity activity, string [] permissions, int requestCode)
			=> Android.Host.AppHost.Post (() => activity.OnRequestPermissionsResult (requestCode, permissions, permissions.Select (p => Permission.Granted).ToArray ()));
	}
}
