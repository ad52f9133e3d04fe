// Not part of the Android API: the device's hooks into the Play Services, location and HUD stand-ins (map marker
// and info-window taps, GPS fixes, GCM pushes) and their printout.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Gms.Gcm;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.OS;
using AndroidHUD;

namespace Android.Host
{
	public static class Services
	{
		// The map of the activity on top, if it has one.
		static GoogleMap Map {
			get {
				var m = GoogleMap.Current;
				return m != null && m.Fragment.Activity == AppHost.Current ? m : null;
			}
		}

		static Marker MarkerAt (int n)
		{
			var map = Map ?? throw new InvalidOperationException ("no map on screen");
			if (n < 0 || n >= map.Markers.Count)
				throw new ArgumentOutOfRangeException (nameof (n), "the map has " + map.Markers.Count + " markers");
			return map.Markers [n];
		}

		// n is the marker's place among those on the map now, as Describe prints it.
		public static void TapMarker (int n) => AppHost.RunOnUi (() => Map.ClickMarker (MarkerAt (n)));

		public static void TapInfoWindow (int n) => AppHost.RunOnUi (() => Map.ClickInfoWindow (MarkerAt (n)));

		public static void GpsFix (double lat, double lon) =>
			AppHost.RunOnUi (() => LocationManager.Instance.Deliver (new Location (LocationManager.GpsProvider) { Latitude = lat, Longitude = lon }));

		// Location settings: the gps provider on or off.
		public static void GpsOn (bool on) => LocationManager.Instance.Enabled [LocationManager.GpsProvider] = on;

		// The app's service of that kind (a GCM listener), as the manifest declares it.
		static Type AppService<T> () => AppDomain.CurrentDomain.GetAssemblies ().SelectMany (a => { try { return a.GetTypes (); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where (t => t != null).ToArray (); } })
			.First (t => !t.IsAbstract && t.IsSubclassOf (typeof (T)));

		// The app's GcmListenerService gets the message on a worker thread, as Play Services delivers it.
		public static Task Push (IDictionary<string, string> data)
		{
			var type = AppService<GcmListenerService> ();
			var bundle = new Bundle ();
			foreach (var kv in data)
				bundle.PutString (kv.Key, kv.Value);
			var task = Task.Run (() => {
				var service = (GcmListenerService) AppHost.CreateService (type);
				service.OnMessageReceived (Android.Gms.Gcm.Iid.InstanceID.Sender ?? "", bundle);
			});
			AppHost.Track (task);
			return task;
		}

		// Play Services replaces the token and tells the app's InstanceIDListenerService (OnTokenRefresh) on a worker thread.
		public static Task RefreshToken ()
		{
			Android.Gms.Gcm.Iid.InstanceID.Renew ();
			var type = AppService<Android.Gms.Gcm.Iid.InstanceIDListenerService> ();
			var task = Task.Run (() => ((Android.Gms.Gcm.Iid.InstanceIDListenerService) AppHost.CreateService (type)).OnTokenRefresh ());
			AppHost.Track (task);
			return task;
		}

		public static void Describe (StringBuilder sb)
		{
			var hud = AndHUD.Shared;
			if (hud.Kind != null)
				sb.Append ("hud ").Append (hud.Kind).Append (": ").Append (hud.Text).Append (hud.Progress >= 0 ? " (" + hud.Progress + "%)" : "").AppendLine ();
			var map = Map;
			if (map == null)
				return;
			var cam = map.Camera;
			sb.AppendLine ($"map type {map.MapType}, my location {(map.MyLocationEnabled ? "on" : "off")}, camera {cam.Target}" +
				(cam.Bounds != null ? $" bounds {cam.Bounds.Southwest}..{cam.Bounds.Northeast}" : float.IsNaN (cam.Zoom) ? "" : FormattableString.Invariant ($" zoom {cam.Zoom}")));
			for (int i = 0; i < map.Markers.Count; i++) {
				var m = map.Markers [i];
				sb.AppendLine ($"  marker {i} {m.Id} \"{m.Title}\" \"{m.Snippet}\"" + (m.Icon != null ? " icon " + m.Icon : "") + $" at {m.Position}" + (map.InfoWindow == m ? " [info window]" : ""));
			}
		}
	}
}
