/*
 * Exercises the library's public helpers directly, without going through any screen: the constants
 * and the stored device GUID, file utilities, the progress HUD, the activity base class, display
 * and bitmap helpers, fonts, the grid and value-picker adapters, the web clients and localization.
 * Nested subclasses reach protected static state (the cached guid, the settings file path, the
 * first-context flag) so a test can reset it first. Every test that opens an activity runs inside
 * an AppSession. Work on views is handed to AppHost.RunOnUi, and the asserts read the results
 * right after.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Net.Http;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidHUD;
using SymeNia;
using TaltaDex;
using TaltaDex.Helpers;
using TaltaDex.UI;
using Xunit;

// TaltaDex and SymeNia as libraries (issue 18): their public calls that no screen of the app makes, on the stand-in.
public class LibraryTests
{
	/// <summary>
	/// Clears the cached guid, so the next SKCostants.GUID read has to obtain the value again, as a
	/// new run would.
	/// </summary>
	class Costants : SKCostants { public static void NewRun () { guid = null; } }
	/// <summary>
	/// Exposes the protected setXmlFilePath, so a test can point SKProperties at a settings file of
	/// its choice.
	/// </summary>
	class Props : SKProperties { public static void UseFile (string path) { setXmlFilePath (path); } }
	/// <summary>
	/// Resetting initialContextIsCreated lets the next activity that opens run the library's
	/// first-launch setup again.
	/// </summary>
	public class Front : SKActivity { public static void FirstRun () { initialContextIsCreated = false; } }

	/// <summary>
	/// Each call makes a new uniquely named folder under the system temp path, so tests never
	/// collide on file names.
	/// </summary>
	static string Temp () => Directory.CreateDirectory (Path.Combine (Path.GetTempPath (), "lib-" + Guid.NewGuid ().ToString ("N"))).FullName;
	/// <summary>
	/// Starts Front through the host and returns the started activity; with no intent given, an
	/// explicit intent for Front is built.
	/// </summary>
	static Front Open (Intent i = null) => (Front) AppHost.Start (i ?? new Intent (AppHost.App, typeof (Front)));
	/// <summary>
	/// Each dimension is cast to a single byte, so only sizes up to 255 come out as given; the
	/// tests use 40 by 20.
	/// </summary>
	static MemoryStream Png (int w, int h) => new MemoryStream (new byte [] { 0x89, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, (byte) w, 0, 0, 0, (byte) h, 8, 2 });
	static void Ui (Action a) => AppHost.RunOnUi (a);

	[Fact]
	public void CostantsComeFromTheActivityAndTheGuidIsKept ()
	{
		using (new AppSession ()) {
			// Paths, package, version and width are taken from this activity: the host's data
			// directory and a screen 1080 pixels wide.
			SKCostants.initSharedInstance (Open ());
			var d = AppHost.DataDir + "/";
			// Documents and application support both map to the files folder. The width is
			// concatenated with an empty string so it compares as text beside the paths.
			Assert.Equal (new [] { d + "files", d + "files", d + "cache", "GaldaLio.GaldaLio", "1.0", "1080" }, new [] { SKCostants.DocumentsPath,
				SKCostants.ApplicationSupportPath, SKCostants.CachePath, SKCostants.PackageName, SKCostants.AppVersion, SKCostants.DeviceWidth + "" });

			var props = d + "files/appProps.xml";
			// With the cache cleared and the settings file set, reading GUID produces a parseable
			// GUID, and the file on disk now contains it.
			Costants.NewRun ();
			Props.UseFile (props);
			var guid = SKCostants.GUID;
			Assert.True (Guid.TryParse (guid, out _));
			Assert.Contains (guid, File.ReadAllText (props));
			// the next run reads it back from the settings file
			Costants.NewRun ();
			// Switching to another file and back stands for a new start, so the equality shows the
			// GUID is read back rather than made again.
			Props.UseFile (props + ".old");
			Props.UseFile (props);
			Assert.Equal (guid, SKCostants.GUID);
			// A name found among the app's assets is copied and returns true; an unknown name
			// returns false rather than throwing.
			Assert.True (SKCostants.copyFileFromResource ("Configuration.xml", d + "c.xml"));
			Assert.False (SKCostants.copyFileFromResource ("none.xml", d + "n.xml"));
		}
	}

	[Fact]
	public void FileTimesKindsAndCopiesFromAssetsAndAssemblyResources ()
	{
		var dir = Temp ();
		var f = dir + "/a.txt";
		File.WriteAllText (f, "x");
		// Creation time is only checked to fall within a minute either side of now, because the
		// file was just written.
		Assert.InRange (SKFSUtils.GetCreationTimeForFileAtPath (f), DateTime.Now.AddMinutes (-1), DateTime.Now.AddMinutes (1));
		var t = new DateTime (2021, 3, 4, 5, 6, 7);
		File.SetLastWriteTime (f, t);
		File.SetLastAccessTime (f, t.AddDays (1));
		// The access time is set a day later than the write time, to show the two stamps are read
		// separately. For a null path the plain overload gives a DateTime of zero ticks, while the
		// nullable one gives null.
		Assert.Equal (new DateTime? [] { t, t, t.AddDays (1), new DateTime (0), null }, new [] { SKFSUtils.GetLastModifyTimeForFileAtPath (f),
			SKFSUtils.GetNullableLastModifyTimeForFileAtPath (f), SKFSUtils.GetLastAccessTimeForFileAtPath (f), SKFSUtils.GetLastModifyTimeForFileAtPath (null),
			SKFSUtils.GetNullableLastModifyTimeForFileAtPath (null) });

		// Kind checks go by extension and ignore case (".Mp4" counts as video). README counts as
		// text and axml counts as XML.
		Assert.True (SKFSUtils.IsFileAudio ("s.mp3") && SKFSUtils.IsFileVideo ("v.Mp4") && SKFSUtils.IsFileTxt ("r.README") && SKFSUtils.IsFileXml ("l.axml"));
		// Each kind rejects the others' extensions, and a plain .xml file is not treated as text.
		Assert.False (SKFSUtils.IsFileAudio ("v.mp4") || SKFSUtils.IsFileVideo ("s.mp3") || SKFSUtils.IsFileTxt ("l.xml") || SKFSUtils.IsFileXml ("r.txt"));
		// Neither d nor e exists beforehand; one call creates both levels.
		Assert.True (SKFSUtils.CreateFordersAtPath (dir + "/d/e", true) && Directory.Exists (dir + "/d/e"));
		File.WriteAllText (dir + "/b.xml", "y");
		// The pattern filters by extension, so b.xml is left out and only a.txt comes back, as a
		// full path.
		Assert.Equal (new [] { f }, SKFSUtils.GetAllFilesNameInPath (dir, "*.txt"));
		// A folder that does not exist yields an empty list, not an exception.
		Assert.Empty (SKFSUtils.GetListOfAllFilesNameInPath (dir + "/none"));
		// The target b.xml already exists, and with false passed the move returns false.
		Assert.False (SKFSUtils.MoveFile (f, dir + "/b.xml", false));

		// assets: the app's Configuration.xml
		var conf = dir + "/conf.xml";
		Assert.True (SKFSUtils.CopyFileFromResource ("Configuration.xml", conf));
		// The copy matches the asset under the resource table's base folder byte for byte.
		Assert.Equal (File.ReadAllBytes (ResourceTable.BaseDir + "/Assets/Configuration.xml"), File.ReadAllBytes (conf));
		// With false the existing target is not overwritten and the call returns false; a missing
		// asset also returns false.
		Assert.False (SKFSUtils.CopyFileFromResource ("Configuration.xml", conf, false) || SKFSUtils.CopyFileFromResource ("none.xml", dir + "/n.xml"));

		// an assembly's resource by full name; by default "<assembly>.Resources.<path>" of the app, which embeds none
		var asm = typeof (Mono.Data.Sqlite.SqliteConnection).Assembly;
		// Passing the assembly and true looks the name up exactly as given, so the bitmap embedded
		// in the Sqlite assembly is found.
		Assert.True (SKFSUtils.CopyFileFromAssemblyResource ("SQLiteCommand.bmp", dir + "/c.bmp", true, asm, true));
		// Equal lengths show that the whole resource stream was written to the file.
		Assert.Equal (asm.GetManifestResourceStream ("SQLiteCommand.bmp").Length, new FileInfo (dir + "/c.bmp").Length);
		// The target now exists, so copying again with false returns false.
		Assert.False (SKFSUtils.CopyFileFromAssemblyResource ("SQLiteCommand.bmp", dir + "/c.bmp", false, asm, true));
		Assert.False (SKFSUtils.CopyFileFromAssemblyResource ("images/none.png", dir + "/n.png"));
	}

	[Fact]
	public void HudShowsHidesAndFollowsItsContext ()
	{
		using (new AppSession ()) {
			// Two activities: the HUD is bound to a first and later moved to b.
			var a = Open ();
			var b = Open ();
			SKProgressHud hud = null;
			Ui (() => {
				SKAndroidProgressHud.initSharedInstance (a);
				hud = SKProgressHud.SharedInstance;
				// Hiding first means Show starts from a dismissed HUD, whatever an earlier test
				// left behind.
				hud.Hide (false);
				hud.Show ("Caricamento", "attendere", true);
			});
			// Title and message are joined by a newline in the shown text, and passing true gives
			// the progress kind.
			Assert.Equal ("progress Caricamento\nattendere", AndHUD.Shared.Kind + " " + AndHUD.Shared.Text);
			Ui (() => { hud.ProgressType = SKProgressHudType.SKProgressHudTypeBar; hud.Progress = 0.42f; });
			Assert.Same (a, AndHUD.Shared.CurrentDialog.Context);
			// A bar progress of 0.42f shows as 42, a percentage.
			Assert.Equal (42, AndHUD.Shared.Progress);
			Ui (() => hud.Hide (false));
			Assert.Null (AndHUD.Shared.CurrentDialog);

			Ui (() => { hud.ChangeContext (b); hud.Show (null, null, false); });
			// After ChangeContext the dialog belongs to b. Showing with false carries no progress
			// value, which AndHUD reports as -1.
			Assert.True (AndHUD.Shared.CurrentDialog.Context == b && AndHUD.Shared.Progress == -1);
			// Drains queued events, so the list taken later holds only what follows.
			AppHost.TakeEvents ();
			// Once its success mark is gone, the hidden HUD stays hidden when its title changes.
			Ui (() => hud.HideWithMessage ("Fatto", false));
			// Dismissing through AndHUD directly removes the success mark without going through
			// the HUD's own hide.
			Ui (() => AndHUD.Shared.Dismiss ());
			Ui (() => hud.Title = "Nuovo");
			Assert.Null (AndHUD.Shared.Kind);
			Ui (() => hud.HideWithError ("Errore", false));
			// Each outcome appears as both a HUD mark and a toast. Dialog events are filtered out
			// so only these four are compared.
			Assert.Equal (new [] { "hud success: Fatto", "toast: Fatto", "hud error: Errore", "toast: Errore" }, AppHost.TakeEvents ().Where (e => !e.StartsWith ("dialog")));
			// ChangeContext accepts any object and casts it, so passing a string throws
			// InvalidCastException.
			Assert.Throws<InvalidCastException> (() => hud.ChangeContext ("x"));
		}
	}

	[Fact]
	public void ActivitySetsUpTheLibraryAndMarksTheAppInBackground ()
	{
		using (new AppSession ()) {
			// Clearing the first-run flag makes the next opened activity set the library up; the
			// following assert shows SKCostants was initialised by it.
			Front.FirstRun ();
			// The location manager is created before any activity starts, so the pause and resume
			// checks below have a manager to act on.
			SKDroidLocationManager.initSharedInstance (SKLocationAccuracy.Hight, true);
			Open ();
			Assert.Equal (AppHost.DataDir + "/files", SKCostants.DocumentsPath);
			// the HUD follows the activity that resumes last; a new Intent replaces the old
			var top = Open ();
			Ui (() => { SKProgressHud.SharedInstance.Hide (false); SKProgressHud.SharedInstance.Show ("x", null, false); });
			Assert.Same (top, AndHUD.Shared.CurrentDialog.Context);
			Ui (() => SKProgressHud.SharedInstance.Hide (false));
			// SingleTop for the activity already on top delivers the intent to that same instance,
			// whose Intent then carries the new extra.
			Assert.Same (top, Open (new Intent (AppHost.App, typeof (Front)).AddFlags (ActivityFlags.SingleTop).PutExtra ("k", "2")));
			Assert.Equal ("2", top.Intent.GetStringExtra ("k"));

			// This first fix arrives while the activity is in front and is recorded.
			Services.GpsFix (45, 9);
			// the user leaves for the browser: no location updates until the activity is back
			Ui (() => top.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("http://www.example.com"))));
			AppHost.WaitIdle ();
			Services.GpsFix (41, 12);
			// The latitude is still 45, so the fix sent while the browser was in front was not
			// taken.
			Assert.Equal (45, SKLocationManager.Instance.lastLocation.latitude);
			// Back returns to the activity; once it is idle again, a new fix updates the last
			// location to 41.
			AppHost.Back ();
			AppHost.WaitIdle ();
			Services.GpsFix (41, 12);
			Assert.Equal (41, SKLocationManager.Instance.lastLocation.latitude);
		}
	}

	[Fact]
	public void HelperMeasuresColoursBitmapsAndResourceIds ()
	{
		using (new AppSession ()) {
			var a = Open ();
			SKCostants.initSharedInstance (a);
			// The screen is 1080 by 1920 whether an activity or null is passed. 10 dip becomes 30
			// px and 30 px becomes 10 dip, a factor of 3, which getDisplayMetrics also returns.
			Assert.Equal (new [] { 1080, 1920, 30, 10, 3 }, new [] { SKAndroidHelper.getScreenSize (a).X, SKAndroidHelper.getScreenSize (null).Y,
				SKAndroidHelper.dipToPx (10), SKAndroidHelper.pxToDip (30), (int) SKAndroidHelper.getDisplayMetrics () });
			Assert.True (SKAndroidHelper.isPhone (a));

			// Six hex digits get an opaque alpha. "abc" becomes ABCABC, repeated as a whole rather
			// than doubled per digit. Text that is not hex gives opaque black. InvertedColor keeps
			// alpha 80 and inverts each channel: 11 to EE, 22 to DD, 33 to CC.
			Assert.Equal ("#FFFF0000 #FFABCABC #FF000000 #80EEDDCC", string.Join (" ", SKAndroidHelper.HexToColor ("#FF0000"), SKAndroidHelper.HexToColor ("abc"),
				SKAndroidHelper.HexToColor ("nope"), SKAndroidHelper.InvertedColor (new Color (unchecked((int) 0x80112233)))));

			// A drawable is found from a file name, ignoring its folder and extension. An unknown
			// name, and a mipmap lookup of the same icon, both give 0, so their sum is 0.
			Assert.Equal (GaldaLio.Resource.Drawable.ICO_MAIL, SKAndroidHelper.getResourceIdForDrawable ("Icons/ICO_MAIL.png", a));
			Assert.Equal (0, SKAndroidHelper.getResourceIdForDrawable ("none.png", a) + SKAndroidHelper.getResourceIdForMipmap ("ICO_MAIL.png", a));

			// half size by default; the temp copy goes to the cache folder; no image gives null after every retry
			Assert.Equal (20, SKAndroidHelper.bitmapFromStream (Png (40, 20)).Width);
			// With a scale of 4, the 40-pixel-wide image comes out 10 wide.
			Assert.Equal (10, SKAndroidHelper.bitmapFromStreamTemp (Png (40, 20), 4).Width);
			Assert.True (File.Exists (SKCostants.CachePath + "/tmpImage.tmp"));
			// A stream that is not an image returns null instead of throwing.
			Assert.Null (SKAndroidHelper.bitmapFromStream (new MemoryStream (new byte [30]), 2, true));
			var path = SKCostants.CachePath + "/p.png";
			File.WriteAllBytes (path, Png (40, 20).ToArray ());
			// The default halving turns a height of 20 into 10.
			Assert.Equal (10, SKAndroidHelper.bitmapFromPath (path).Height);
			Assert.Null (SKAndroidHelper.bitmapFromPath (path + ".none", 2, true));
			ImageView iv = new ImageView (a), later = new ImageView (a);
			// A scale of 1 keeps the full 40-pixel width; a file that does not exist makes the
			// call return false.
			Assert.True (SKAndroidHelper.loadImageFromPath (iv, path, 1) && !SKAndroidHelper.loadImageFromPath (iv, "none.png"));
			// The activity is held through a weak reference, and WaitIdle lets the background load
			// finish before the widths are read.
			SKAndroidHelper.loadImageFromPathAsync (later, path, new WeakReference (a));
			AppHost.WaitIdle ();
			// The async load, given no scale, also keeps the full width of 40.
			Assert.Equal (new [] { 40, 20 }, new [] { iv, later }.Select (i => ((BitmapDrawable) i.Drawable).Bitmap.Width));
		}
	}

	[Fact]
	public void FontsComeFromAssetsFontsAndApplyToATextView ()
	{
		var dir = Temp ();
		Directory.CreateDirectory (dir + "/Assets/Fonts");
		File.WriteAllBytes (dir + "/Assets/Fonts/Titolo.ttf", new byte [16]);
		// Points resource lookups at the temp folder, so Assets/Fonts holds the new file; the
		// finally block restores the default.
		ResourceTable.Use (typeof (GaldaLio.Resource), dir);
		try {
			var font = SKDroidFont.FromFile ("Titolo.ttf", 18);
			var tv = new TextView (AppHost.App);
			Assert.True (font.applyToTextView (tv));
			// The face name keeps its path under Assets, and the size of 18 shows as 54, three
			// times as large.
			Assert.Equal ("Fonts/Titolo.ttf 54", tv.Typeface.Name + " " + tv.TextSize);
			// loaded once: later fonts of that file share the face; a missing font and no size leave the view as it is
			File.Delete (dir + "/Assets/Fonts/Titolo.ttf");
			// The file has been deleted, yet the same face object comes back, so faces are cached
			// by file name.
			Assert.Same (font.face, SKDroidFont.FromFile ("Titolo.ttf", 0).face);
			var missing = SKDroidFont.FromFile ("Manca.ttf", 0);
			Assert.True (missing.face == null && missing.applyToTextView (tv));
			Assert.Equal ("Fonts/Titolo.ttf 54", tv.Typeface.Name + " " + tv.TextSize);
			// SystemFont with both flags set applies the sans-serif face with a bold italic style.
			SKDroidFont.SystemFont (12, true, true).applyToTextView (tv);
			Assert.Same (Typeface.SansSerif, tv.Typeface);
			Assert.Equal (TypefaceStyle.BoldItalic, tv.Style);
		} finally {
			ResourceTable.Use (null, null);
		}
	}

	/// <summary>
	/// Test delegate that reports an adjustable count, names each item, and logs every position it
	/// builds a view for, so the tests can count calls.
	/// </summary>
	class Cells : SKGridAdapterDelegate
	{
		public int Count = 5;
		public readonly List<int> Made = new List<int> ();
		public int GetItemsCount (GridView g) => Count;
		public Java.Lang.Object GetItem (GridView g, int p) => "cell " + p;
		public View GetView (GridView g, int p, View convert, ViewGroup parent)
		{
			Made.Add (p);
			// Reuses a TextView it is given. New ones get full width and a 100-pixel height so the
			// layout can place them.
			var t = convert as TextView ?? new TextView (null) { LayoutParameters = new AbsListView.LayoutParams (-1, 100) };
			t.Text = "cell " + p;
			return t;
		}
	}

	[Fact]
	public void GridAdapterAsksItsDelegateAndKeepsCellZero ()
	{
		var cells = new Cells ();
		var grid = new GridView (null) { NumColumns = 2 };
		var adapter = new SKGridAdapter (grid, cells);
		// Lays the grid out at screen size, so child views are created for all five items.
		ViewDump.Layout (grid, 1080, 1920);
		Assert.Equal (5, grid.ChildCount);
		Assert.Equal ("cell 3", ((TextView) adapter.getCellAtIndex (3)).Text);
		// An index past the created children gives null.
		Assert.Null (adapter.getCellAtIndex (7));
		Assert.Equal ("cell 2", adapter.GetItem (2).ToString ());

		// cell 0 given back with itself is cached after one asking; reloading it asks the delegate again
		cells.Made.Clear ();
		var zero = adapter.getCellAtIndex (0);
		adapter.GetView (0, zero, grid);
		Assert.Same (zero, adapter.GetView (0, zero, grid));
		adapter.reloadCellAtIndex (0);
		Assert.Equal (new [] { 0, 0 }, cells.Made);

		// a reload gives new item ids and the grid asks for its cells again
		var id = adapter.GetItemId (2);
		cells.Count = 3;
		adapter.reloadData ();
		// After a reload the item id of a position moves up by 1000, from id to id + 1000.
		Assert.Equal (id + 1000, adapter.GetItemId (2));
		ViewDump.Layout (grid, 1080, 1920);
		// Laid out again, the grid holds three children, matching the lowered count.
		Assert.Equal (3, grid.ChildCount);
	}

	/// <summary>
	/// Acts as both data-set observer and picker delegate. It logs notifications and styling calls
	/// into one list, so their order can be checked.
	/// </summary>
	class Styler : DataSetObserver, SKValuePickerAdapterDelegate
	{
		public readonly List<string> Calls = new List<string> ();
		public override void OnChanged () => Calls.Add ("changed");
		public void valuePickerAdapterCustomizeTextView (SKValuePickerAdapter a, TextView tv, ViewGroup p, bool drop) => Calls.Add (drop ? "drop" : "view");
	}

	[Fact]
	public void ValuePickerShowsItsItemsAndLetsTheDelegateStyleNewViews ()
	{
		var styler = new Styler ();
		var picker = new SKValuePickerAdapter (AppHost.App, styler);
		picker.RegisterDataSetObserver (styler);
		// Keys may be an int or a string; assigning the source notifies the registered observer.
		picker.dataSource = new List<SKValuePickerItem> { new SKValuePickerItem (7, "Roma"), new SKValuePickerItem ("mi", "Milano") };
		// GetItemId of an item with the numeric key 7 returns 7, GetItem returns the label, and
		// the item keeps its string key.
		Assert.Equal ("7 Milano mi", picker.GetItemId (0) + " " + picker.GetItem (1) + " " + picker.getPickerItemAtIndex (1).key);
		// An index past the end gives null rather than throwing.
		Assert.Null (picker.getPickerItemAtIndex (2));

		var parent = new ListView (AppHost.App);
		var v = (TextView) picker.GetView (0, null, parent);
		Assert.Equal ("Roma", v.Text);
		// A view that is passed in is reused and only relabelled, so the delegate logs a single
		// "view" entry for the two calls.
		Assert.True (picker.GetView (1, v, parent) == v && v.Text == "Milano");
		Assert.Equal ("Roma", ((TextView) picker.GetDropDownView (0, null, parent)).Text);
		// The observer is unregistered first, so clearing the source adds no "changed" entry; both
		// entries come from the first assignment.
		picker.UnregisterDataSetObserver (styler);
		picker.dataSource = null;
		Assert.True (picker.IsEmpty);
		// the observer hears of a change twice (directly and through NotifyDataSetChanged)
		Assert.Equal (new [] { "changed", "changed", "view", "drop" }, styler.Calls);
	}

	/// <summary>
	/// Records page events and permission answers as text. It offers no link decision, so the
	/// client loads links itself.
	/// </summary>
	class Page : Java.Lang.Object, SKWebViewClientListener, GeolocationPermissions.ICallback
	{
		public readonly List<string> Log = new List<string> ();
		public void OnPageStarted (WebView v, string url, Bitmap favicon) => Log.Add ("started " + url);
		public void OnPageFinished (WebView v, string url) => Log.Add ("finished " + url);
		public void OnReceivedError (WebView v, ClientError e, string d, string url) => Log.Add ("error " + url);
		public void Invoke (string origin, bool allow, bool retain) => Log.Add ("allow " + allow);
	}
	/// <summary>
	/// Adds the decision, SSL and geolocation hooks. It claims every link by returning true and
	/// grants location to any origin it is asked about.
	/// </summary>
	class Decider : Page, SKWebViewClientDelegate, SKWebChromeClientListener
	{
		public bool ShouldOverrideUrlLoading (WebView v, string url) { Log.Add ("ask " + url); return true; }
		public void OnReceivedSslError (WebView v, SslErrorHandler h, SslError e) => Log.Add ("ssl");
		public void OnGeolocationPermissionsShowPrompt (string origin, GeolocationPermissions.ICallback cb) { Log.Add ("geo " + origin); cb.Invoke (origin, true, false); }
	}

	[Fact]
	public void WebClientsForwardToTheirListeners ()
	{
		var decider = new Decider ();
		var web = new WebView (AppHost.App);
		var client = new SKWebViewClient (decider);
		web.SetWebViewClient (client);
		// the delegate decides a link once (a repeat gets the same answer)
		Ui (() => { web.LoadUrl ("http://a.example/"); web.Follow ("tel:1"); web.Follow ("tel:1"); });
		AppHost.WaitIdle ();
		client.OnReceivedSslError (web, null, null);
		client.OnReceivedError (web, ClientError.Unknown, "x", "http://b.example/");
		new SKWebChromeClient (decider).OnGeolocationPermissionsShowPrompt ("http://a.example", decider);
		Assert.Equal (new [] { "ask tel:1", "started http://a.example/", "finished http://a.example/", "ssl", "error http://b.example/",
			"geo http://a.example", "allow True" }, decider.Log);
		// The view stays on the loaded page because the delegate took over tel:1.
		Assert.Equal ("http://a.example/", web.Url);

		// a listener that does not decide: the client loads the link itself
		var page = new Page ();
		client.ActionDelegate = page;
		Ui (() => web.Follow ("http://c.example/"));
		AppHost.WaitIdle ();
		// Page has no SSL hook, so this call adds nothing to its log.
		client.OnReceivedSslError (web, null, null);
		Assert.Equal ("http://c.example/", web.Url);
		Assert.Equal (new [] { "started http://c.example/", "finished http://c.example/" }, page.Log);
	}

	class Loc : SKDroidLocalization
	{
		/// <summary>
		/// Passes true as the base class's second argument; Codes exposes the protected list of
		/// available localizations.
		/// </summary>
		public Loc (string defaultLocale) : base (defaultLocale, true) { }
		public List<string> Codes => availableLocalizations;
	}

	[Fact]
	public void LocalizationListsTheAppLanguagesAndKeepsTheSwitch ()
	{
		using (new AppSession ()) {
			var dir = Temp ();
			// An empty values-it folder is enough for Italian to count among the app's languages.
			Directory.CreateDirectory (dir + "/Resources/values-it");
			ResourceTable.Use (typeof (GaldaLio.Resource), dir);
			var loc = new Loc ("it");
			try {
				// the default first, then the device's language and the app's values-xx folders; it starts in the device's
				Assert.Equal (new [] { "it", "en" }, loc.Codes);
				Assert.Equal ("en", loc.currentLocale);
				// setLocale accepts a listed code; the language name is then given in that
				// language.
				Assert.True (loc.setLocale ("it"));
				Assert.Equal ("italiano", loc.currentLanguage);
				Assert.Equal ("it", SKDroidLocalization.GetPlatformPreferredLocale ());
				// the next start keeps the switch
				Assert.Equal ("it", new Loc (null).currentLocale);
			} finally {
				// Switching back to English keeps the saved choice from carrying over into later
				// tests.
				loc.setLocale ("en");
				ResourceTable.Use (null, null);
			}
		}
	}
}
