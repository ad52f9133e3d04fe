using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Locations;
using Android.OS;
using Android.Widget;
using Koush;
using Xunit;

public class AndroidServicesTests
{
	class MapReady : Java.Lang.Object, IOnMapReadyCallback
	{
		public GoogleMap Map;
		public bool OnUi;
		public void OnMapReady (GoogleMap googleMap) { Map = googleMap; OnUi = Looper.MyLooper () != null; }
	}

	[Fact]
	public void MapReadyOnUiThreadAndMarkerIdsRunOnAcrossClear ()
	{
		var cb = new MapReady ();
		new MapFragment ().GetMapAsync (cb);
		AppHost.WaitIdle ();
		Assert.True (cb.OnUi);
		var o = new MarkerOptions ().SetPosition (new LatLng (45, 9));
		Assert.Equal ("m0", cb.Map.AddMarker (o).Id);
		Assert.Equal ("m1", cb.Map.AddMarker (o).Id);
		cb.Map.Clear ();
		Assert.Equal ("m2", cb.Map.AddMarker (o).Id);
	}

	[Fact]
	public void BoundsBuilderSpansIncludedPointsAndNeedsOne ()
	{
		var b = new LatLngBounds.Builder ().Include (new LatLng (45, 9)).Include (new LatLng (44, 11)).Include (new LatLng (46, 8)).Build ();
		Assert.Equal ((44d, 8d, 46d, 11d), (b.Southwest.Latitude, b.Southwest.Longitude, b.Northeast.Latitude, b.Northeast.Longitude));
		Assert.Throws<InvalidOperationException> (() => new LatLngBounds.Builder ().Build ());
	}

	class Listener : Java.Lang.Object, ILocationListener
	{
		public Location Got;
		public bool OnUi;
		public void OnLocationChanged (Location location) { Got = location; OnUi = Looper.MyLooper () != null; }
		public void OnProviderDisabled (string provider) { }
		public void OnProviderEnabled (string provider) { }
		public void OnStatusChanged (string provider, Availability status, Bundle extras) { }
	}

	[Fact]
	public void GpsFixReachesListenerOnUiAndBecomesLastKnown ()
	{
		var lm = (LocationManager) AppHost.App.GetSystemService (Android.Content.Context.LocationService);
		var l = new Listener ();
		lm.RequestLocationUpdates (LocationManager.GpsProvider, 2000, 1, l);
		Services.GpsFix (45.5, 9.25);
		Assert.True (l.OnUi);
		Assert.Equal ((45.5, 9.25), (l.Got.Latitude, l.Got.Longitude));
		Assert.Same (l.Got, lm.GetLastKnownLocation ("gps"));
		Assert.Same (l.Got, lm.GetLastKnownLocation ("passive"));
		lm.RemoveUpdates (l);
		Services.GpsFix (1, 2);
		Assert.Equal (45.5, l.Got.Latitude);
	}

	[Fact]
	public void TokenIsMadeOncePerDataFolder ()
	{
		Directory.CreateDirectory (AppHost.DataDir);
		var id = InstanceID.GetInstance (AppHost.App);
		var t = id.GetToken ("sender", GoogleCloudMessaging.InstanceIdScope, null);
		Assert.Equal (t, InstanceID.GetInstance (AppHost.App).GetToken ("sender", GoogleCloudMessaging.InstanceIdScope, null));
		File.Delete (System.IO.Path.Combine (AppHost.DataDir, "gcm_token"));
		Assert.NotEqual (t, id.GetToken ("sender", GoogleCloudMessaging.InstanceIdScope, null));
	}

	class Loaded : Java.Lang.Object, IUrlImageViewCallback
	{
		public string Url;
		public bool OnUi;
		public void OnLoaded (ImageView imageView, Bitmap loadedBitmap, string url, bool loadedFromCache) { Url = url; OnUi = Looper.MyLooper () != null; }
	}

	[Fact]
	public void ImageIsDownloadedAndAFailureKeepsThePlaceholder ()
	{
		var tl = new TcpListener (IPAddress.Loopback, 0);
		tl.Start ();
		int port = ((IPEndPoint) tl.LocalEndpoint).Port;
		tl.Stop ();
		var http = new HttpListener ();
		http.Prefixes.Add ($"http://127.0.0.1:{port}/");
		http.Start ();
		new Thread (() => {
			while (http.IsListening) {
				HttpListenerContext c;
				try { c = http.GetContext (); } catch (Exception) { return; }
				// A PNG header of a 3x2 image.
				var png = new byte [] { 0x89, (byte) 'P', (byte) 'N', (byte) 'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte) 'I', (byte) 'H', (byte) 'D', (byte) 'R', 0, 0, 0, 3, 0, 0, 0, 2, 8, 6 };
				c.Response.StatusCode = c.Request.Url.AbsolutePath == "/ok.png" ? 200 : 404;
				if (c.Response.StatusCode == 200) c.Response.OutputStream.Write (png, 0, png.Length);
				c.Response.Close ();
			}
		}) { IsBackground = true }.Start ();
		try {
			var ok = new ImageView (AppHost.App);
			var cb = new Loaded ();
			UrlImageViewHelper.SetUrlDrawable (ok, $"http://127.0.0.1:{port}/ok.png", 0, cb);
			var bad = new ImageView (AppHost.App);
			var placeholder = new ColorDrawable (Color.Red);
			UrlImageViewHelper.SetUrlDrawable (bad, $"http://127.0.0.1:{port}/missing.png", placeholder);
			AppHost.WaitIdle ();
			Assert.True (cb.OnUi);
			Assert.Equal ($"http://127.0.0.1:{port}/ok.png", cb.Url);
			Assert.Equal (3, ((BitmapDrawable) ok.Drawable).Bitmap.Width);
			Assert.Same (placeholder, bad.Drawable);
		} finally {
			http.Stop ();
		}
	}
}
