/*
 * Tests framework pieces outside the app's screens: localization over string resources written to
 * a temp folder, distance between coordinates, the download scheduler against a local
 * HttpListener, and the parsing of notification parameters. The Recorder delegate appends callback
 * names in the order they arrive and sets its event on completion or failure, so the test thread
 * waits on that event with a timeout. The localization test installs a process-wide resource table
 * and removes it in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using TaltaDex;
using Xunit;

public class FrameworkTests
{
	class Recorder : SKDownloadTaskDelegate
	{
		public List<string> events = new List<string> ();
		public string path, error;
		/// <summary>
		/// Both the completion and the failure callbacks set this event, so one wait covers either
		/// outcome.
		/// </summary>
		public ManualResetEventSlim done = new ManualResetEventSlim ();
		public void SKDownloadTaskProgress (SKDownloadTask t, long total, long downloaded, double pct, double rate) { events.Add ("progress"); }
		public void SKDownloadTaskCompleted (SKDownloadTask t, string fullFilePath, Stream stream) { events.Add ("completed"); path = fullFilePath; done.Set (); }
		public void SKDownloadTaskFailed (SKDownloadTask t, string error) { events.Add ("failed"); this.error = error; done.Set (); }
		public void SKDownloadTaskFinishedAnalyze (SKDownloadTask t, DateTime at, string error) { events.Add ("analyze"); }
		public void SKDownloadTaskStartedDownload (SKDownloadTask t, DateTime at) { events.Add ("started"); }
	}

	// A designer class of the app's kind, for the stand-in's resource table.
	static class TestResource
	{
		/// <summary>
		/// The field names are the same as the name attributes in the Strings.xml files written
		/// below.
		/// </summary>
		public static class String { public static int hello = 0x7f0b0001; public static int only_default = 0x7f0b0002; }
	}

	[Fact]
	public void LocalizationFallsBackToDefaultThenKeyAndToTheLanguage ()
	{
		var dir = Path.Combine (Path.GetTempPath (), "loc-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (Path.Combine (dir, "Resources", "values"));
		Directory.CreateDirectory (Path.Combine (dir, "Resources", "values-it"));
		File.WriteAllText (Path.Combine (dir, "Resources", "values", "Strings.xml"),
			"<resources><string name=\"hello\">Hello</string><string name=\"only_default\">Only</string></resources>");
		File.WriteAllText (Path.Combine (dir, "Resources", "values-it", "Strings.xml"), "<resources><string name=\"hello\">Ciao</string></resources>");
		// The table is process-wide; the finally block resets it with nulls, so other tests don't
		// see these strings.
		Android.Host.ResourceTable.Use (typeof (TestResource), dir);
		try {
			var loc = new SymeNia.SKDroidLocalization ("en", false);
			Assert.Equal ("en", loc.currentLanguageCode);
			Assert.Equal ("Hello", loc.localizedString ("hello"));
			// A missing key with a default gives the default; without one, the next line shows the
			// key itself comes back.
			Assert.Equal ("Downloading...", loc.localizedString ("missing_key", "Downloading...", null));
			Assert.Equal ("missing_key", loc.localizedString ("missing_key"));

			// no exact "it-IT": the first locale with the same two letters
			Assert.True (loc.setLocale ("it-IT"));
			Assert.Equal ("it", loc.currentLocale);
			Assert.Equal ("Ciao", loc.localizedString ("hello"));
			// only_default is absent from values-it, so the default values folder supplies it.
			Assert.Equal ("Only", loc.localizedString ("only_default"));
			// An unknown language is refused and leaves the current language at "it".
			Assert.False (loc.setLocale ("fr"));
			Assert.Equal ("it", loc.currentLanguageCode);
			loc.setLocale ("en");
		} finally {
			Android.Host.ResourceTable.Use (null, null);
		}
	}

	[Fact]
	public void DistanceIsInMetres ()
	{
		var duomo = new SKLocation (45.4642, 9.1900);
		// The same point gives 0 to six decimal places.
		Assert.Equal (0, duomo.distanceFromCoordinates (45.4642, 9.1900), 6);
		// Milan - Rome, about 477 km; one degree of latitude is about 111.2 km
		Assert.InRange (duomo.distanceFromCoordinates (41.9028, 12.4964), 476000, 479000);
		// One degree of latitude along the meridian, in metres, confirms the unit.
		Assert.InRange (new SKLocation (0, 0).distanceFromCoordinates (1, 0), 111100, 111300);
	}

	[Fact]
	public void DownloadArrivesInItsFolderAndFailureIsReported ()
	{
		int port;
		var probe = new System.Net.Sockets.TcpListener (IPAddress.Loopback, 0);
		// Port 0 lets the operating system pick a free port; the probe is stopped so HttpListener
		// can take that port.
		probe.Start (); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop ();
		var server = new HttpListener ();
		server.Prefixes.Add ("http://127.0.0.1:" + port + "/");
		server.Start ();
		var body = new byte[200000];
		// A fixed seed gives the same 200000 bytes on every run; the file is compared byte for
		// byte.
		new Random (1).NextBytes (body);
		ThreadPool.QueueUserWorkItem (_ => {
			while (server.IsListening) {
				HttpListenerContext ctx;
				// GetContext throws once the listener is stopped, and that ends the worker loop.
				try { ctx = server.GetContext (); } catch { return; }
				// Only /db.zip is served; any other path gets 404.
				if (ctx.Request.Url.AbsolutePath == "/db.zip") ctx.Response.OutputStream.Write (body, 0, body.Length);
				else ctx.Response.StatusCode = 404;
				ctx.Response.Close ();
			}
		});
		try {
			var folder = Path.Combine (Path.GetTempPath (), "dl-" + Guid.NewGuid ().ToString ("N"));
			var ok = new Recorder ();
			// The file name is given apart from the URL, so the download is saved as IpadCrm.zip,
			// not db.zip.
			var task = new SKDownloadScheduler ().pushUrl ("http://127.0.0.1:" + port + "/db.zip", "IpadCrm.zip", folder, ok, false, true);
			Assert.True (ok.done.Wait (10000));
			Assert.Equal (Path.Combine (folder, "IpadCrm.zip"), ok.path);
			Assert.Equal (body, File.ReadAllBytes (ok.path));
			Assert.Equal ("started", ok.events[0]);
			// Progress events may arrive any number of times, so only the first and last events
			// are pinned.
			Assert.Equal ("completed", ok.events[ok.events.Count - 1]);
			Assert.Equal (SKDownloadTaskStatus.DownloadStatusCompleted, task.status);

			var bad = new Recorder ();
			task = new SKDownloadScheduler ().pushUrl ("http://127.0.0.1:" + port + "/missing", "x.zip", folder, bad, false, true);
			Assert.True (bad.done.Wait (10000));
			// A 404 reports only "failed", with no "started" event.
			Assert.Equal (new[] { "failed" }, bad.events);
			Assert.Contains ("404", bad.error);
			// A failed download leaves no file behind.
			Assert.False (File.Exists (Path.Combine (folder, "x.zip")));
			Assert.Equal (SKDownloadTaskStatus.DownloadStatusError, task.status);
		} finally {
			server.Stop ();
		}
	}

	[Fact]
	public void NotificationParamsGiveTypeAndId ()
	{
		// Before the colon, "S" gives Shop and "e" gives Event, whatever the case; after it comes
		// the id, which is also read as an integer for events.
		var shop = new SKStoreLocatorNotification ("Nuovo negozio", "S:A12");
		Assert.Equal (SKStoreLocatorNotificationType.Shop, shop.type);
		Assert.Equal ("A12", shop.objectId);
		var ev = new SKStoreLocatorNotification ("Evento", "e:7");
		Assert.Equal (SKStoreLocatorNotificationType.Event, ev.type);
		Assert.Equal (7, ev.objectIntegerId);
		// An unknown prefix or null parameters give Unknown; with null parameters the id is null
		// too.
		var other = new SKStoreLocatorNotification ("Ciao", "X:3");
		Assert.Equal (SKStoreLocatorNotificationType.Unknown, other.type);
		var none = new SKStoreLocatorNotification ("Ciao", null);
		Assert.Equal (SKStoreLocatorNotificationType.Unknown, none.type);
		Assert.Null (none.objectId);
	}
}
