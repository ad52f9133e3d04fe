// Stand-in for Mono.Android's Android.Locations: LocationManager keeps its providers (all enabled), listeners and
// last fixes; Android.Host.Services.GpsFix delivers a fix to the listeners on the UI thread.
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
	public enum Accuracy { NoRequirement = 0, Fine = 1 }

	public enum Availability { }

	public class Criteria : Java.Lang.Object
	{
		public Accuracy Accuracy { get; set; }
	}

	public interface ILocationListener : IJavaObject
	{
		void OnLocationChanged (Location location);
		void OnProviderDisabled (string provider);
		void OnProviderEnabled (string provider);
		void OnStatusChanged (string provider, Availability status, Bundle extras);
	}

	public class Location : Java.Lang.Object
	{
		public Location (string provider) { Provider = provider; }
		public string Provider { get; }
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps", NetworkProvider = "network", PassiveProvider = "passive";

		// What Context.GetSystemService(Context.LocationService) returns.
		internal static readonly LocationManager Instance = new LocationManager ();

		internal readonly Dictionary<string, bool> Enabled = new Dictionary<string, bool> { { GpsProvider, true }, { NetworkProvider, true }, { PassiveProvider, true } };
		readonly Dictionary<string, Location> last = new Dictionary<string, Location> ();
		readonly List<KeyValuePair<string, ILocationListener>> listeners = new List<KeyValuePair<string, ILocationListener>> ();

		public bool IsProviderEnabled (string provider) => Enabled.TryGetValue (provider, out var on) && on;

		// Only gps gives fine accuracy.
		public IList<string> GetProviders (Criteria criteria, bool enabledOnly) =>
			Enabled.Keys.Where (p => (criteria.Accuracy != Accuracy.Fine || p == GpsProvider) && (!enabledOnly || Enabled [p])).ToList ();

		public void RequestLocationUpdates (string provider, long minTime, float minDistance, ILocationListener listener)
		{
			lock (listeners)
				listeners.Add (new KeyValuePair<string, ILocationListener> (provider, listener));
		}

		public void RemoveUpdates (ILocationListener listener)
		{
			lock (listeners)
				listeners.RemoveAll (e => e.Value == listener);
		}

		public Location GetLastKnownLocation (string provider)
		{
			lock (last)
				return last.TryGetValue (provider, out var l) ? l : null;
		}

		// A new device: every provider on, no fix and no listener.
		internal void Reset ()
		{
			foreach (var p in Enabled.Keys.ToList ()) Enabled [p] = true;
			lock (last) last.Clear ();
			lock (listeners) listeners.Clear ();
		}

		// Called on the UI thread: the fix becomes the last known one of its provider (and of passive) and reaches
		// the listeners of its provider and of passive.
		internal void Deliver (Location fix)
		{
			lock (last)
				last [fix.Provider] = last [PassiveProvider] = fix;
			List<ILocationListener> to;
			lock (listeners)
				to = listeners.Where (e => e.Key == fix.Provider || e.Key == PassiveProvider).Select (e => e.Value).Distinct ().ToList ();
			foreach (var l in to)
				l.OnLocationChanged (fix);
		}
	}
}
