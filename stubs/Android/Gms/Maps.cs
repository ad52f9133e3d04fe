// Stand-in for Google Play Services' Maps (Android.Gms.Maps, Android.Gms.Maps.Model): nothing is drawn; the map
// keeps its markers (ids m0, m1, ... never reused, also across Clear), camera, type, my-location flag and
// listeners. Android.Host.Services taps markers and info windows.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback : IJavaObject
	{
		void OnMapReady (GoogleMap googleMap);
	}

	[Register ("com/google/android/gms/maps/MapFragment", DoNotGenerateAcw = true)]
	public class MapFragment : Fragment
	{
		GoogleMap map;

		// The map is handed over on the UI thread, after the current message, as Android does.
		public void GetMapAsync (IOnMapReadyCallback callback)
		{
			if (map == null)
				GoogleMap.Current = map = new GoogleMap (this);
			new Handler (Looper.MainLooper).Post (() => callback.OnMapReady (map));
		}
	}

	public sealed class CameraUpdate : Java.Lang.Object
	{
		internal LatLng Target;
		internal LatLngBounds Bounds;
		internal float Zoom = float.NaN;
		internal int Padding;
	}

	public sealed class CameraUpdateFactory : Java.Lang.Object
	{
		public static CameraUpdate NewLatLng (LatLng latLng) => new CameraUpdate { Target = latLng };
		public static CameraUpdate NewLatLngZoom (LatLng latLng, float zoom) => new CameraUpdate { Target = latLng, Zoom = zoom };
		public static CameraUpdate NewLatLngBounds (LatLngBounds bounds, int padding) => new CameraUpdate { Target = bounds.Center, Bounds = bounds, Padding = padding };
	}

	public sealed class GoogleMap : Java.Lang.Object
	{
		public const int MapTypeNormal = 1, MapTypeSatellite = 2, MapTypeTerrain = 3, MapTypeHybrid = 4;

		public interface ICancelableCallback : IJavaObject
		{
			void OnCancel ();
			void OnFinish ();
		}

		public interface IOnInfoWindowClickListener : IJavaObject
		{
			void OnInfoWindowClick (Marker marker);
		}

		public class MarkerClickEventArgs : EventArgs
		{
			public MarkerClickEventArgs (bool handled, Marker marker) { Handled = handled; Marker = marker; }
			public bool Handled { get; set; }
			public Marker Marker { get; }
		}

		internal static GoogleMap Current;
		internal readonly MapFragment Fragment;
		internal readonly List<Marker> Markers = new List<Marker> ();
		internal Marker InfoWindow;
		internal IOnInfoWindowClickListener InfoWindowListener;
		internal CameraUpdate Camera = new CameraUpdate { Target = new LatLng (0, 0), Zoom = 2 };
		int nextId;

		internal GoogleMap (MapFragment fragment) { Fragment = fragment; }

		public int MapType { get; set; } = MapTypeNormal;
		public bool MyLocationEnabled { get; set; }
		public event EventHandler<MarkerClickEventArgs> MarkerClick;

		public Marker AddMarker (MarkerOptions options)
		{
			var m = new Marker (this, "m" + nextId++, options);
			Markers.Add (m);
			return m;
		}

		public void Clear ()
		{
			Markers.Clear ();
			InfoWindow = null;
		}

		public void AnimateCamera (CameraUpdate update) => AnimateCamera (update, 0, null);

		// The move is done at once; a zoom not given by the update stays as it was.
		public void AnimateCamera (CameraUpdate update, int durationMs, ICancelableCallback callback)
		{
			// After NewLatLngBounds the kept zoom is NaN, not the fitting zoom Android works out,
			// and a later NewLatLng keeps that NaN.
			Camera = new CameraUpdate { Target = update.Target, Bounds = update.Bounds, Padding = update.Padding, Zoom = float.IsNaN (update.Zoom) && update.Bounds == null ? Camera.Zoom : update.Zoom };
			// durationMs is ignored and OnFinish runs before AnimateCamera returns, whereas
			// Android calls it later on the UI thread when the animation ends.
			callback?.OnFinish ();
		}

		public void SetOnInfoWindowClickListener (IOnInfoWindowClickListener listener) => InfoWindowListener = listener;

		// Without a click handler the map centres on the marker and opens its info window.
		internal void ClickMarker (Marker m)
		{
			if (MarkerClick != null) {
				// Handled is never read back, so once any handler is attached the default centring
				// and info window never follow. On Android, a handler that sets Handled to false
				// lets that default run.
				MarkerClick (this, new MarkerClickEventArgs (true, m));
				return;
			}
			AnimateCamera (CameraUpdateFactory.NewLatLng (m.Position));
			m.ShowInfoWindow ();
		}

		internal void ClickInfoWindow (Marker m)
		{
			if (InfoWindow != m)
				throw new InvalidOperationException ("the info window of " + m.Id + " is not open");
			InfoWindowListener?.OnInfoWindowClick (m);
		}
	}
}

namespace Android.Gms.Maps.Model
{
	public sealed class LatLng : Java.Lang.Object
	{
		public LatLng (double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
		public double Latitude { get; }
		public double Longitude { get; }
		public override string ToString () => FormattableString.Invariant ($"{Latitude:0.######},{Longitude:0.######}");
	}

	public sealed class LatLngBounds : Java.Lang.Object
	{
		internal LatLngBounds (LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
		public LatLng Southwest { get; }
		public LatLng Northeast { get; }
		public LatLng Center => new LatLng ((Southwest.Latitude + Northeast.Latitude) / 2, (Southwest.Longitude + Northeast.Longitude) / 2);

		public sealed class Builder : Java.Lang.Object
		{
			double south = double.MaxValue, west = double.MaxValue, north = double.MinValue, east = double.MinValue;

			public Builder Include (LatLng point)
			{
				south = Math.Min (south, point.Latitude);
				north = Math.Max (north, point.Latitude);
				// Longitudes are a plain min and max, so points at 179 and -179 give bounds 358
				// degrees wide, where Android's builder takes the 2-degree span across the
				// antimeridian.
				west = Math.Min (west, point.Longitude);
				east = Math.Max (east, point.Longitude);
				return this;
			}

			// As on Android, bounds of no points cannot be built.
			public LatLngBounds Build ()
			{
				if (south > north)
					throw new InvalidOperationException ("no included points");
				return new LatLngBounds (new LatLng (south, west), new LatLng (north, east));
			}
		}
	}

	public sealed class BitmapDescriptor : Java.Lang.Object
	{
		internal int ResourceId;
		public override string ToString () => Android.Host.ResourceTable.Name (ResourceId) ?? ResourceId.ToString ();
	}

	public sealed class BitmapDescriptorFactory : Java.Lang.Object
	{
		public static BitmapDescriptor FromResource (int resourceId) => new BitmapDescriptor { ResourceId = resourceId };
	}

	public sealed class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }
		public string Title { get; private set; }
		public string Snippet { get; private set; }
		public BitmapDescriptor Icon { get; private set; }

		public MarkerOptions SetPosition (LatLng position) { Position = position; return this; }
		public MarkerOptions SetTitle (string title) { Title = title; return this; }
		public MarkerOptions SetSnippet (string snippet) { Snippet = snippet; return this; }
		public MarkerOptions InvokeIcon (BitmapDescriptor icon) { Icon = icon; return this; }
	}

	public sealed class Marker : Java.Lang.Object
	{
		readonly GoogleMap map;

		internal Marker (GoogleMap map, string id, MarkerOptions o)
		{
			this.map = map;
			Id = id;
			Position = o.Position;
			Title = o.Title;
			Snippet = o.Snippet;
			Icon = o.Icon;
		}

		public string Id { get; }
		public LatLng Position { get; }
		public string Title { get; }
		public string Snippet { get; }
		internal BitmapDescriptor Icon;

		public void ShowInfoWindow () => map.InfoWindow = this;
	}
}
