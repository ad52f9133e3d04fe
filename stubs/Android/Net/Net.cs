// Stands in for Mono.Android's Android.Net: Uri over System.Uri, and connectivity that follows AppHost.NetworkOn
// (with it off, http requests fail).
namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object
	{
		sealed class StringUri : Uri { }
		string text;
		public static Uri Parse (string uriString) => new StringUri { text = uriString };
		public static Uri FromParts (string scheme, string ssp, string fragment)
			=> Parse (scheme + ":" + System.Uri.EscapeDataString (ssp ?? "").Replace ("%40", "@") + (fragment == null ? "" : "#" + System.Uri.EscapeDataString (fragment)));
		public string Scheme { get { var i = text.IndexOf (':'); return i > 0 ? text.Substring (0, i) : null; } }
		public override string ToString () => text;
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		// null when the device is offline, as on Android.
		public NetworkInfo ActiveNetworkInfo => Android.Host.AppHost.NetworkOn ? new NetworkInfo () : null;
	}

	public class NetworkInfo : Java.Lang.Object
	{
		public bool IsConnected => Android.Host.AppHost.NetworkOn;
	}

	// With the network off no server answers: an http request fails as on a device without connectivity.
	sealed class OfflineRequests : System.Net.IWebRequestCreate
	{
		internal static readonly bool Registered = System.Net.WebRequest.RegisterPrefix ("http://", new OfflineRequests ());
		public System.Net.WebRequest Create (System.Uri uri) => Android.Host.AppHost.NetworkOn ? System.Net.WebRequest.CreateDefault (uri)
			: throw new System.Net.WebException ("Unable to resolve host \"" + uri.Host + "\": No address associated with hostname", System.Net.WebExceptionStatus.NameResolutionFailure);
	}
}

namespace Android.Net.Http
{
	public class SslError : Java.Lang.Object
	{
		public SslError (int error, string url) { PrimaryError = error; Url = url; }
		public int PrimaryError { get; }
		public string Url { get; }
	}
}
