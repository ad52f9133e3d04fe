/*
 * Drives the push flow against the session's test server: registration at start, replacement on
 * refresh, no resend of a known token and a retry after a failed send, then pushes that arrive
 * with the app in front or in the background. Server.Registrations records register and unregister
 * calls in order, so tests note its count first and check only what follows. Count reads
 * Server.Logs under its lock while the app's threads may still write to it.
 */
using System.Linq;
using System.Net;
using Android.Content;
using Android.Host;
using TaltaDex.Helpers;
using Xunit;

// J03–J06: push registration, token refresh, a push in front and in the background.
public class PushJobTests
{
	static int Count (AppSession app, string what) { lock (app.Server.Logs) return app.Server.Logs.Count (l => l.Contains (what)); }


	/// <summary>
	/// Starts the registration service directly, then waits for it to settle before the
	/// registration count is read.
	/// </summary>
	static void Register () { AppHost.App.StartService (new Intent (AppHost.App, typeof (GaldaLio.GaldaLioGcmRegistrationService))); AppHost.WaitIdle (); }

	// The stored token lives in memory for the whole test process, so an earlier session's token may be unregistered first.
	[Fact]
	public void SplashRegistersTheTokenAndARefreshReplacesIt ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			// The token stored under PushDeviceToken is the value sent as regId, together with the
			// device GUID.
			var first = SKProperties.GetValue ("PushDeviceToken");
			Assert.Equal ("registerDeviceServlet app=draririx&device=android&deviceId=" + SKCostants.GUID + "&regId=" + first + "&lang=en", app.Server.Registrations.Last ());
			int n = app.Server.Registrations.Count;
			app.Run ("token");
			app.Run ("wait");
			var second = SKProperties.GetValue ("PushDeviceToken");
			Assert.NotEqual (first, second);
			Assert.Equal (new [] { "unregister DeviceID=" + first, "registerDeviceServlet app=draririx&device=android&deviceId=" + SKCostants.GUID + "&regId=" + second + "&lang=en" },
				app.Server.Registrations.Skip (n));
		}
	}

	[Fact]
	public void TheSameTokenIsNotSentAgainAndAFailedOneIsRetried ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			int n = app.Server.Registrations.Count;
			Register ();
			Assert.Equal (n, app.Server.Registrations.Count);
			// Another token while the server can't be reached: the old one is dropped and the new one is not stored.
			var proxy = WebRequest.DefaultWebProxy;
			// A proxy on an unreachable local port makes the app's web requests fail until the
			// saved proxy is put back.
			WebRequest.DefaultWebProxy = new WebProxy ("http://127.0.0.1:1");
			app.Run ("token");
			app.Run ("wait");
			WebRequest.DefaultWebProxy = proxy;
			Assert.Null (SKProperties.GetValue ("PushDeviceToken"));
			Assert.Equal (n, app.Server.Registrations.Count);
			// With the server reachable again, exactly one new registration is made, and its regId
			// is the token now stored.
			Register ();
			Assert.Equal (n + 1, app.Server.Registrations.Count);
			Assert.EndsWith ("&regId=" + SKProperties.GetValue ("PushDeviceToken") + "&lang=en", app.Server.Registrations.Last ());
		}
	}

	[Fact]
	public void PushInFrontAsksThenSeeReloadsAndOpensTheShop ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("push alert=Nuovo params=S:101");
			var screen = app.Run ("wait");
			Assert.Contains ("dialog: New shop\n  Nuovo\n  [0] Close\n  [1] See", screen);
			app.Run ("dialog See");
			screen = app.Run ("wait");
			Assert.Contains ("activity DetailActivity_v2", screen);
			Assert.Contains ("\"Pizzeria Roma\"", screen);
			// Two downloads: one at start and one for See.
			Assert.Equal (2, Count (app, "operation=DbDownload"));
		}
	}

	[Fact]
	public void PushInFrontForAnEventOrWithoutObject ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			app.Run ("push alert=Evento params=E:1");
			Assert.Contains ("dialog: New event", app.Run ("wait"));
			var screen = app.Run ("dialog Close");
			Assert.DoesNotContain ("dialog:", screen);
			Assert.Contains ("activity HomeActivity_v9", screen);
			app.Run ("push alert=Ciao params=E:1");
			app.Run ("wait");
			app.Run ("dialog See");
			Assert.Contains ("\"Jazz night\"", app.Run ("wait"));
			// No object named: the dialog only offers Close, under the shop title.
			app.Run ("push alert=Ciao params=nothing");
			screen = app.Run ("wait");
			Assert.Contains ("dialog: New shop\n  Ciao\n  [0] Close\n", screen);
			Assert.DoesNotContain ("See", screen);
		}
	}

	[Fact]
	public void PushInTheBackgroundPostsANotificationThatOpensTheDetail ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			app.Run ("back");
			Assert.Contains ("(home screen: no activity of the app)", app.Run ("back"));
			Assert.Contains ("* notification: GaldaLio: Evento", app.Run ("push alert=Evento params=E:1") + app.Run ("wait"));
			// A second notification opens its own push.
			Assert.Contains ("* notification: GaldaLio: Negozio", app.Run ("push alert=Negozio params=S:101") + app.Run ("wait"));
			// Notification 1 is the second one, the shop push, which opens the shop detail on top
			// of Home and Welcome.
			app.Run ("notification 1");
			var screen = app.Run ("wait");
			Assert.Contains ("activity DetailActivity_v2   [stack: HomeActivity_v9 > WelcomeActivity > DetailActivity_v2]", screen);
			Assert.Contains ("\"Pizzeria Roma\"", screen);
			Assert.Equal (2, Count (app, "operation=DbDownload"));
		}
	}

	[Fact]
	public void ANotificationForAMissingShopEndsOnHome ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			app.Run ("back");
			app.Run ("back");
			app.Run ("push alert=Chiuso params=S:999");
			app.Run ("wait");
			app.Run ("notification 0");
			var screen = app.Run ("wait");
			// The shop does not exist, so the app ends on Home with no HUD left on screen.
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", screen);
			Assert.DoesNotContain ("hud", screen);
		}
	}
}
