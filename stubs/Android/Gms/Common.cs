// Stand-in for Google Play Services' Android.Gms.Common (Play Services are always available on the device)
// and a placeholder for the only-imported Android.Gms.Common.Apis.
using Android.Content;

namespace Android.Gms.Common
{
	public sealed class ConnectionResult : Java.Lang.Object
	{
		public const int Success = 0;
	}

	public sealed class GooglePlayServicesUtil : Java.Lang.Object
	{
		public static int IsGooglePlayServicesAvailable (Context context) => ConnectionResult.Success;
		public static bool IsUserRecoverableError (int errorCode) => false;
		public static string GetErrorString (int errorCode) => errorCode == ConnectionResult.Success ? "SUCCESS" : "UNKNOWN_ERROR_CODE";
	}
}

namespace Android.Gms.Common.Apis
{
	public class GoogleApiClient : Java.Lang.Object { }
}
