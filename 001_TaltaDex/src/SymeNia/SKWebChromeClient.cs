/*
 * Chrome client that hands geolocation permission prompts to a weakly held listener, and falls
 * back to the platform default when the listener is gone or was never set.
 */
using System;
using Android.Webkit;

namespace SymeNia
{
	public class SKWebChromeClient : WebChromeClient
	{
		protected WeakReference _ActionDelegate;

		public SKWebChromeClient(SKWebChromeClientListener ActionDelegate):base(){
			this.ActionDelegate = ActionDelegate;
		}
		public SKWebChromeClientListener ActionDelegate {
			get {  return (SKWebChromeClientListener)TaltaDex.SKUtils.getWeakObject(_ActionDelegate); }
			set {  TaltaDex.SKUtils.setWeakObject(ref _ActionDelegate,value); }
		}


		public override void OnGeolocationPermissionsShowPrompt(string origin, GeolocationPermissions.ICallback callback)
		{
			if (ActionDelegate != null) {
				ActionDelegate.OnGeolocationPermissionsShowPrompt (origin, callback);
			} else {
				base.OnGeolocationPermissionsShowPrompt (origin, callback);
			}
		}
	}
}
