/*
 * Receives WebView geolocation permission prompts with the origin and its answer callback.
 */
using Android.Webkit;

namespace SymeNia
{
	public interface SKWebChromeClientListener {
		void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback);
	}
}
