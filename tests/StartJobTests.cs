using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.Host;
using AppVociiOS;
using GaldaLio;
using Xunit;

public class StartJobTests
{
	// J11/J12, §4.1: the push registration, the start and the download logged with their values, Home's categories.
	[Fact]
	public void StartRegistersLogsAndHomeShowsTheCategories ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			var screen = app.Run ("back");
			Assert.Contains ("activity HomeActivity_v9", screen);
			Assert.Contains ("\"Restaurants\"", screen);
			Assert.Contains ("\"Web deals\"", screen);
			Assert.Contains (app.Server.Registrations, r => r.StartsWith ("registerDeviceServlet app=draririx&device=android&"));
			Assert.Matches (@"^operation=AppStarted date=\d{4}-\d\d-\d\dT", app.Logged ("operation=AppStarted "));
			Assert.NotNull (app.Logged ("operation=DbDownload "));
		}
	}

	// J13, no database: the download-error dialog (server gone) and the no-connection one (network off); cancel shows the
	// label and hides the progress bar, OK retries and reaches Home once the server is back; DbDownloadFailed reaches it too.
	[Fact]
	public void WithoutDatabaseTheDialogsRetryOrStop ()
	{
		using (var app = new AppSession ()) {
			int port = app.Server.Port;
			app.Server.Stop ();
			app.Run ("start GaldaLio.SplashActivity_v2");
			var screen = app.Run ("wait");
			Assert.Contains ("#splashscreen_logoImageView ImageView image=splashscreen_EML_screenshot", screen);
			Assert.Contains ("#splashscreen_label TextView \"Downloading Database...\"", screen);
			Assert.Contains ("dialog: Download error", screen);
			screen = app.Run ("dialog cancel");
			Assert.Contains ("#splashscreen_label TextView \"The data could not be downloaded.\"", screen);
			Assert.Contains ("#Progress ProgressBar (gone)", screen);

			app.Run ("start GaldaLio.SplashActivity_v2");
			Assert.Contains ("dialog: Download error", app.Run ("wait"));
			app.Server.Start (port);
			app.Run ("dialog OK");
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", app.Run ("wait"));
			Assert.Matches ("^operation=DbDownloadFailed param1=.+ date=", app.Logged ("operation=DbDownloadFailed "));
		}
		using (var app = new AppSession ()) {
			app.Run ("network off");
			app.Run ("start GaldaLio.SplashActivity_v2");
			var screen = app.Run ("wait");
			Assert.Contains ("dialog: No connection\n  An internet connection is needed", screen);
			app.Run ("dialog OK");
			Assert.Contains ("dialog: No connection\n  An internet connection is needed", app.Run ("wait"));
			screen = app.Run ("dialog cancel");
			Assert.Contains ("#splashscreen_label TextView \"No internet connection.\"", screen);
			Assert.Contains ("#Progress ProgressBar (gone)", screen);
		}
	}

	// J13, cached database: with the network (server gone) Home opens at once; without it the no-connection dialog, OK opens Home.
	[Fact]
	public void WithCachedDatabaseHomeOpensWithOrWithoutTheNoConnectionDialog ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Server.Stop ();
			app.Run ("start GaldaLio.SplashActivity_v2");
			var screen = app.Run ("wait");
			Assert.DoesNotContain ("dialog:", screen);
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity > HomeActivity_v9 > WelcomeActivity]", screen);

			app.Run ("network off");
			app.Run ("start GaldaLio.SplashActivity_v2");
			screen = app.Run ("wait");
			Assert.Contains ("activity SplashActivity_v2", screen);
			Assert.Contains ("dialog: No connection\n  No internet connection: the saved data is shown.", screen);
			screen = app.Run ("dialog OK");
			Assert.Contains ("activity WelcomeActivity", screen);
			Assert.IsType<HomeActivity_v9> (AppHost.Stack [AppHost.Stack.Count - 2]);
		}
	}

	// The splash started over a cleared task; the network is off, so it waits at its no-connection dialog.
	static void AssertSplashStartedAlone (string screen)
	{
		Assert.Contains ("activity SplashActivity_v2   [stack: SplashActivity_v2]", screen);
		Assert.Contains ("dialog: No connection", screen);
		Assert.Equal (ActivityFlags.ClearTask | ActivityFlags.NewTask, AppHost.Current.Intent.Flags & (ActivityFlags.ClearTask | ActivityFlags.NewTask));
	}

	// J10: a screen resumed more than 6 hours after its pause goes back to the splash; within 6 hours it stays.
	[Fact]
	public void ScreenResumedAfterSixHoursRestartsThroughTheSplash ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			app.Run ("item gridview 0");
			app.Run ("wait");
			app.Run ("tap body_button2");
			Assert.Contains ("another app: browser", app.Run ("dialog OK"));
			AppVociSingleton.Instance.lastTime = DateTime.Now.AddHours (-5);
			Assert.Contains ("activity DetailActivity_v2", app.Run ("back"));

			app.Run ("tap body_button2");
			app.Run ("dialog OK");
			AppVociSingleton.Instance.lastTime = DateTime.Now.AddHours (-6.5);
			app.Run ("network off");
			AssertSplashStartedAlone (app.Run ("back"));
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", app.Run ("dialog OK"));
		}
	}

	// J10: a screen created while the singleton is missing (a new process, as `am start` of that screen) hands over to the
	// splash and stops its OnCreate (its bad data never reaches the error dialog).
	[Fact]
	public void ScreenCreatedWithoutSingletonRestartsThroughTheSplash ()
	{
		using (var app = new AppSession ()) {
			app.Run ("network off");
			var screen = app.Run ("start GaldaLio.DetailActivity_v2 data=x");
			AssertSplashStartedAlone (screen);
			Assert.DoesNotContain ("Attenzione", screen);
			app.Run ("network on");
			app.Run ("dialog OK");
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", app.Run ("wait"));
		}
	}

	// J75: "Attenzione" with the message, the HUD hidden; OK goes back on a recoverable error.
	[Fact]
	public void RecoverableErrorShowsAttenzioneAndOkGoesBack ()
	{
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			AppHost.RunOnUi (() => TaltaDex.UI.SKProgressHud.SharedInstance.Show ("hud", "hud", true));
			var screen = app.Run ("start GaldaLio.DetailActivity_v2 data=x");
			Assert.Contains ("dialog: Attenzione\n  Si è verificato un errore.", screen);
			Assert.Contains ("Unexpected character encountered", screen);
			Assert.Null (AndroidHUD.AndHUD.Shared.CurrentDialog);
			screen = app.Run ("dialog OK");
			Assert.Contains ("activity HomeActivity_v9   [stack: HomeActivity_v9]", screen);
		}
	}

	// J75: OK on an error that is not recoverable (Home's OnCreate on a database without categories) ends the process.
	[Fact]
	public void UnrecoverableErrorOkEndsTheProcess ()
	{
		var data = Path.Combine (Path.GetTempPath (), "nocategories-" + Guid.NewGuid ().ToString ("N") + ".sql");
		File.WriteAllText (data, File.ReadAllText (GaldaLioServer.Server.Find ("stubs/Server/sample-data.sql")) + "\nDROP TABLE com_partner_shop_category_name;\n");
		try {
			using (var app = new AppSession (data)) {
				var screen = app.Start ();
				Assert.Contains ("dialog: Attenzione", screen);
				Assert.Contains ("no such table: com_partner_shop_category_name", screen);
				screen = app.Run ("dialog OK");
				Assert.Contains ("(home screen: no activity of the app)", screen);
				Assert.Contains ("* process killed", screen);
			}
		} finally {
			File.Delete (data);
		}
	}

	// J09: images at the URL of Configuration.xml, served by the server; a missing one (or no network) keeps the placeholder
	// and the list row its spinner, which hides when the image arrives.
	[Fact]
	public void RemoteImagesArriveFromTheServerOrKeepThePlaceholder ()
	{
		const string url = "image=http://ws.example:8080/WebServices//images/draririx/shop/640/";
		using (var app = new AppSession ()) {
			app.Start ();
			app.Run ("back");
			// the strip's first page stays in front while the images arrive (it advances every 4 s)
			AppHost.RunOnUi (() => ((HomeActivity_v9) AppHost.Current).viewPagerClosedTimer.Stop ());
			var screen = app.Run ("wait");
			Assert.Matches (Regex.Escape (url + "banner1.png") + "\\s+#text TextView \"Summer sale\"", screen);
			Assert.Matches ("image=placeholder\\s+#text TextView \"No shops\"", screen);

			app.Run ("network off");
			app.Run ("item grid_subcategories 1");
			screen = app.Run ("wait");
			Assert.Contains ("#list_adapter2_mobile_image_v2_immagine ImageView image=place_holder_negozi_grigio", screen);
			Assert.Contains ("#list_adapter2_mobile_image_v2_progressbar ProgressBar\n", screen);

			app.Run ("back");
			app.Run ("network on");
			app.Run ("item grid_subcategories 1");
			screen = app.Run ("wait");
			Assert.Contains ("#list_adapter2_mobile_image_v2_immagine ImageView " + url + "shop1.png", screen);
			Assert.Contains ("#list_adapter2_mobile_image_v2_progressbar ProgressBar (invisible)", screen);
		}
	}
}
