// Stand-in for Google Play Services' GCM (Android.Gms.Gcm, Android.Gms.Gcm.Iid): the token is made once per
// device data folder; the listener services are base classes that Android.Host.Services drives.
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.Gms.Gcm
{
	public sealed class GoogleCloudMessaging : Java.Lang.Object
	{
		public const string InstanceIdScope = "GCM";
	}

	public abstract class GcmListenerService : Service
	{
		public virtual void OnMessageReceived (string from, Bundle data) { }
	}
}

namespace Android.Gms.Gcm.Iid
{
	public class InstanceID : Java.Lang.Object
	{
		static readonly object locker = new object ();
		internal static string Sender;

		static string TokenFile => Path.Combine (Android.Host.AppHost.DataDir, "gcm_token");

		public static InstanceID GetInstance (Context context) => new InstanceID ();

		// Play Services' token rotation: the next GetToken makes a new token.
		internal static void Renew () { lock (locker) File.Delete (TokenFile); }

		public string GetToken (string authorizedEntity, string scope, Bundle extras)
		{
			lock (locker) {
				Sender = authorizedEntity;
				string file = TokenFile;
				if (!File.Exists (file))
					File.WriteAllText (file, "tok-" + Guid.NewGuid ().ToString ("N"));
				return File.ReadAllText (file);
			}
		}
	}

	public class InstanceIDListenerService : Service
	{
		public virtual void OnTokenRefresh () { }
	}
}
