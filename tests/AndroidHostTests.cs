using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Xunit;

// The host's duties (stubs/Android App, Content, OS, Host): activity stack and lifecycle, tab hosting, the UI thread,
// resources failing as on Android, dialogs, IntentService.
public class AndroidHostTests
{
	internal static readonly List<string> Log = new List<string> ();

	public class Screen : Activity
	{
		protected override void OnCreate (Bundle b) => Log.Add (Name + ".create" + (Intent.GetStringExtra ("k") ?? ""));
		protected override void OnStart () => Log.Add (Name + ".start");
		protected override void OnRestart () => Log.Add (Name + ".restart");
		protected override void OnResume () => Log.Add (Name + ".resume");
		protected override void OnPause () => Log.Add (Name + ".pause");
		protected override void OnStop () => Log.Add (Name + ".stop");
		protected override void OnDestroy () => Log.Add (Name + ".destroy");
		protected override void OnNewIntent (Intent i) => Log.Add (Name + ".new" + i.GetStringExtra ("k"));
		string Name => GetType ().Name;
	}
	public class A : Screen { }
	[Activity (NoHistory = true)] public class B : Screen { }
	[Activity (LaunchMode = LaunchMode.SingleTop)] public class C : Screen { }

	static string [] Names () => AppHost.Stack.Select (a => a.GetType ().Name).ToArray ();
	static void Go (Activity from, Intent i) { AppHost.RunOnUi (() => from.StartActivity (i)); AppHost.WaitIdle (); }

	public AndroidHostTests () { AppHost.Reset (); Log.Clear (); }

	[Fact]
	public void LifecycleNoHistoryAndBack ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)).PutExtra ("k", "1"));
		Go (a, new Intent (a, typeof (B)));
		Assert.Equal (new [] { "A.create1", "A.start", "A.resume", "A.pause", "B.create", "B.start", "B.resume", "A.stop" }, Log);
		Go (AppHost.Current, new Intent (a, typeof (C)));
		Assert.Equal (new [] { "A", "C" }, Names ());	// B had NoHistory
		Assert.Contains ("B.destroy", Log);
		Log.Clear ();
		AppHost.Back ();
		AppHost.WaitIdle ();
		Assert.Equal (new [] { "C.pause", "A.restart", "A.start", "A.resume", "C.stop", "C.destroy" }, Log);
		Assert.Same (a, AppHost.Current);
	}

	[Fact]
	public void LaunchFlags ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)));
		Go (a, new Intent (a, typeof (C)));
		var c = AppHost.Current;
		Log.Clear ();
		Go (c, new Intent (c, typeof (C)).PutExtra ("k", "2"));	// singleTop on top: same instance, OnNewIntent
		Assert.Same (c, AppHost.Current);
		Assert.Equal (new [] { "C.pause", "C.new2", "C.resume" }, Log);
		Go (c, new Intent (c, typeof (A)).AddFlags (ActivityFlags.ClearTop));	// standard A below: cleared and made again
		Assert.Equal (new [] { "A" }, Names ());
		Assert.NotSame (a, AppHost.Current);
		Go (AppHost.Current, new Intent (a, typeof (C)).SetFlags (ActivityFlags.ClearTask | ActivityFlags.NewTask));
		Assert.Equal (new [] { "C" }, Names ());
	}

	[Fact]
	public void ImplicitIntentsOpenOtherAppsOrThrow ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)));
		AppHost.TakeEvents ();
		AppHost.RunOnUi (() => a.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("https://example.org/x"))));
		AppHost.WaitIdle ();
		Assert.Equal ("opened by another app (browser): https://example.org/x", AppHost.TakeEvents ().Single ());
		Assert.IsType<AppHost.OtherApp> (AppHost.Current);
		Assert.Contains ("A.stop", Log);
		AppHost.Back ();
		AppHost.WaitIdle ();
		Assert.Same (a, AppHost.Current);
		Assert.Throws<ActivityNotFoundException> (() => a.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("fb://page/1"))));
		Assert.Throws<PackageManager.NameNotFoundException> (() => a.PackageManager.GetPackageInfo ("com.facebook.katana", 0));
	}

	public class Tabs : TabActivity
	{
		internal readonly List<string> changed = new List<string> ();
		protected override void OnCreate (Bundle b)
		{
			SetContentView (TestResource.Layout.tabs);
			TabHost.AddTab (TabHost.NewTabSpec ("one").SetIndicator (new Android.Views.View (this)).SetContent (new Intent (this, typeof (A))));
			TabHost.AddTab (TabHost.NewTabSpec ("two").SetIndicator (new Android.Views.View (this)).SetContent (new Intent (this, typeof (C))));
			TabHost.TabChanged += (s, e) => changed.Add (e.TabId);
		}
	}

	[Fact]
	public void TabActivityRunsEachTabAsAChild ()
	{
		UseTestResources ();
		try {
			var t = (Tabs) AppHost.Start (new Intent (AppHost.App, typeof (Tabs)));
			Assert.Same (t, t.CurrentActivity.Parent);
			Assert.Equal (new [] { "A.create", "A.start", "A.resume" }, Log);
			Log.Clear ();
			AppHost.RunOnUi (() => t.TabHost.CurrentTab = 1);
			Assert.Equal (new [] { "A.pause", "C.create", "C.start", "C.resume" }, Log);
			Assert.Equal (new [] { "two" }, t.changed);
			Assert.Same (t, t.CurrentActivity.Parent);
			AppHost.Back ();	// Back goes to the current child, whose default finishes the parent
			AppHost.WaitIdle ();
			Assert.Empty (AppHost.Stack);
			Assert.Contains ("C.destroy", Log);
			Assert.Contains ("A.destroy", Log);
		} finally {
			ResourceTable.Use (null, null);
		}
	}

	[Fact]
	public void RunOnUiThreadInlineOnUiThreadPostedFromOthers ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)));
		var order = new List<string> ();
		AppHost.RunOnUi (() => {
			a.RunOnUiThread (() => order.Add ("inline"));
			Task.Run (() => a.RunOnUiThread (() => order.Add ("posted"))).Wait ();
			order.Add ("after");
		});
		AppHost.WaitIdle ();
		Assert.Equal (new [] { "inline", "after", "posted" }, order);
	}

	static class TestResource
	{
		public static class String { public const int hello = 0x7f050000; public const int app_name = 0x7f050001; }
		public static class Layout { public const int Main_Screen = 0x7f030000; public const int tabs = 0x7f030001; }
	}

	static void UseTestResources ()
	{
		var dir = Path.Combine (Path.GetTempPath (), "hosttest-res");
		foreach (var d in new [] { "Resources/values", "Resources/values-it", "Resources/layout", "Properties" })
			Directory.CreateDirectory (Path.Combine (dir, d));
		File.WriteAllText (Path.Combine (dir, "Resources/values/Strings.xml"), "<resources><string name=\"hello\">Hello\\'s</string><string name=\"app_name\">App</string></resources>");
		File.WriteAllText (Path.Combine (dir, "Resources/values-it/Strings.xml"), "<resources><string name=\"hello\">Ciao</string></resources>");
		File.WriteAllText (Path.Combine (dir, "Resources/layout/tabs.xml"), "<TabHost xmlns:android=\"http://schemas.android.com/apk/res/android\" android:id=\"@android:id/tabhost\"><LinearLayout>"
			+ "<TabWidget android:id=\"@android:id/tabs\"/><FrameLayout android:id=\"@android:id/tabcontent\"/></LinearLayout></TabHost>");
		File.WriteAllText (Path.Combine (dir, "Properties/AndroidManifest.xml"), "<manifest xmlns:android=\"http://schemas.android.com/apk/res/android\" package=\"com.test.app\" android:versionName=\"1.2\"/>");
		ResourceTable.Use (typeof (TestResource), dir);
	}

	[Fact]
	public void ResourcesFailAsOnAndroid ()
	{
		UseTestResources ();
		try {
			var res = AppHost.App.Resources;
			var pkg = AppHost.App.PackageName;
			Assert.Equal ("com.test.app", pkg);
			Assert.Equal ("1.2", AppHost.App.PackageManager.GetPackageInfo (pkg, 0).VersionName);
			Assert.Equal ("Hello's", res.GetString (res.GetIdentifier ("hello", "string", pkg)));
			Assert.Equal (0, res.GetIdentifier ("missing", "string", pkg));
			Assert.Throws<Android.Content.Res.Resources.NotFoundException> (() => res.GetString (0));
			Assert.Equal (TestResource.Layout.Main_Screen, res.GetIdentifier ("main_screen", "layout", pkg));	// files are lower-cased
			Assert.Equal (0, res.GetIdentifier ("Main_Screen", "layout", pkg));
			var config = res.Configuration;
			config.Locale = new Java.Util.Locale ("it");
			res.UpdateConfiguration (config, res.DisplayMetrics);
			Assert.Equal ("Ciao", res.GetString (TestResource.String.hello));
			Assert.Equal ("App", res.GetString (TestResource.String.app_name));	// not translated: the default
			config.Locale = new Java.Util.Locale ("en");
			res.UpdateConfiguration (config, res.DisplayMetrics);
		} finally {
			ResourceTable.Use (null, null);
		}
	}

	[Fact]
	public void DialogButtonsItemsAndCancel ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)));
		var pressed = new List<int> ();
		AppHost.RunOnUi (() => new AlertDialog.Builder (a).SetTitle ("T").SetMessage ("M")
			.SetPositiveButton ("OK", (s, e) => pressed.Add (e.Which)).SetNegativeButton ("No", (s, e) => pressed.Add (e.Which)).Show ());
		AppHost.PressDialog ("ok");
		Assert.Null (AppHost.Dialog);
		AppHost.RunOnUi (() => new AlertDialog.Builder (a).SetItems (new [] { "x", "y" }, (s, e) => pressed.Add (e.Which)).Show ());
		Assert.Equal (new [] { "x", "y" }, ((AlertDialog) AppHost.Dialog).Choices.Select (c => c.Text));
		AppHost.PressDialog (1);
		Assert.Equal (new [] { -1, 1 }, pressed);
		bool cancelled = false;
		AppHost.RunOnUi (() => { var d = new AlertDialog.Builder (a).SetTitle ("C").Create (); d.CancelEvent += (s, e) => cancelled = true; d.Show (); });
		AppHost.Back ();	// Back cancels the dialog, the activity stays
		Assert.True (cancelled);
		Assert.Same (a, AppHost.Current);
	}

	public class Worker : IntentService
	{
		internal static readonly List<string> Handled = new List<string> ();
		internal static readonly ManualResetEventSlim Gate = new ManualResetEventSlim ();
		public Worker () : base ("Worker") { }
		protected override void OnHandleIntent (Intent intent)
		{
			Gate.Wait (5000);
			lock (Handled) Handled.Add (intent.GetStringExtra ("n") + (Looper.MyLooper () == null ? " off ui" : " on ui"));
		}
		public override void OnDestroy () { lock (Handled) Handled.Add ("destroy"); }
	}

	[Fact]
	public void IntentServiceHandlesIntentsInOrderOnAWorker ()
	{
		var a = AppHost.Start (new Intent (AppHost.App, typeof (A)));
		Worker.Handled.Clear ();
		AppHost.RunOnUi (() => { a.StartService (new Intent (a, typeof (Worker)).PutExtra ("n", "1")); a.StartService (new Intent (a, typeof (Worker)).PutExtra ("n", "2")); });
		Worker.Gate.Set ();	// both queued while the first runs: one worker, then the service stops
		Assert.True (AppHost.WaitIdle ());
		Assert.Equal (new [] { "1 off ui", "2 off ui", "destroy" }, Worker.Handled);
	}
}
