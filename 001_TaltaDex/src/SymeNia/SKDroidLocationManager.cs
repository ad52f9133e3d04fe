/*
 * Feeds SKLocationManager with fixes from Android's LocationManager. initSharedInstance stops the
 * previous shared manager and installs a new one. start checks the runtime permission matching the
 * accuracy, then registers one FixListener on every enabled provider that meets the criteria; each
 * fix goes through notifyUpdate. setAppBackgroundStatus removes updates while in the background.
 * On return to the foreground it calls start again, but only if started is set.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using Android.Support.V4.Content;
using TaltaDex;

namespace SymeNia
{
	/// <summary>
	/// SKLocationManager over Android's LocationManager: listens to the enabled providers that give the asked
	/// accuracy, and stops listening while the app is in the background.
	/// </summary>
	public class SKDroidLocationManager : SKLocationManager {
		/// <summary>
		/// Extends Java.Lang.Object so Android can call it as a Java listener; only new fixes are
		/// forwarded, and provider changes are ignored.
		/// </summary>
		class FixListener : Java.Lang.Object, ILocationListener {
			public SKDroidLocationManager owner;
			public void OnLocationChanged(Location location){ owner.notifyUpdate(new SKLocation(location.Latitude, location.Longitude)); }
			public void OnProviderDisabled(string provider){}
			public void OnProviderEnabled(string provider){}
			public void OnStatusChanged(string provider, Availability status, Bundle extras){}
		}

		protected LocationManager manager;
		FixListener fixListener;
		bool started, inBackground;

		public SKDroidLocationManager(SKLocationAccuracy accuracy) : base(accuracy){
			fixListener = new FixListener { owner = this };
		}

		public static SKLocationManager initSharedInstance(SKLocationAccuracy accuracy, bool startNow){
			(Instance as SKDroidLocationManager)?.stop();
			Instance = new SKDroidLocationManager(accuracy);
			if (startNow) Instance.start();
			return Instance;
		}

		/// <summary>
		/// In the background the updates stop; back in the foreground a started manager listens again.
		/// </summary>
		public static void setAppBackgroundStatus(bool inBackground){
			var m = Instance as SKDroidLocationManager;
			// Repeated reports of the same state do nothing, so start is not re-run needlessly.
			if (m == null || m.inBackground == inBackground) return;
			m.inBackground = inBackground;
			if (inBackground) m.manager?.RemoveUpdates(m.fixListener);
			else if (m.started) m.start();
		}

		public override void start(){
			var ctx = Application.Context;
			// Hight requires fine location permission; every other accuracy needs only coarse.
			var permission = accuracy == SKLocationAccuracy.Hight ? Manifest.Permission.AccessFineLocation : Manifest.Permission.AccessCoarseLocation;
			if (ContextCompat.CheckSelfPermission(ctx, permission) != Permission.Granted) {
				notifyAuthDenied();
				return;
			}
			try {
				// Set before the provider check, so a start that finds no provider is retried on
				// the next return from the background.
				started = true;
				manager = manager ?? (LocationManager)ctx.GetSystemService(Context.LocationService);
				// Clears earlier registrations so a repeated start never attaches the listener
				// twice to the same provider.
				manager.RemoveUpdates(fixListener);
				var criteria = new Criteria();
				if (accuracy == SKLocationAccuracy.Hight) criteria.Accuracy = Accuracy.Fine;
				var providers = manager.GetProviders(criteria, true);
				if (providers.Count == 0) {
					notifyError(1, "No location provider enabled");
					return;
				}
				foreach (var provider in providers) {
					var known = manager.GetLastKnownLocation(provider);
					// Seeds lastLocation from the first provider that has a cached fix, and only
					// when no fix has been seen yet.
					if (known != null && lastLocation == null) notifyUpdate(new SKLocation(known.Latitude, known.Longitude));
					// Asks for updates at most every 2000 ms and only after a move of at least 1
					// metre.
					manager.RequestLocationUpdates(provider, 2000, 1, fixListener);
				}
				notifyReady();
			} catch (Exception e) {
				SKLog.log(e);
				notifyError(2, e.Message);
			}
		}

		protected void stop(){
			started = false;
			manager?.RemoveUpdates(fixListener);
		}
	}
}
