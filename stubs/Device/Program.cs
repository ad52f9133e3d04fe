// The device: does the Android host's part for the app (GaldaLio.dll) and no more. It starts the activity marked
// MainLauncher (or the one named on the command line), prints the screen, then runs one command a line from standard
// input (DESIGN §7) and prints the screen after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Host;
using Android.Views;
using Android.Widget;

public static class Device
{
	static int Main (string [] args)
	{
		var app = Assembly.Load ("GaldaLio");
		var launcher = args.Length > 0 ? args [0] : app.GetTypes ().First (t => t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true).FullName;
		Console.WriteLine ("data folder: " + AppHost.DataDir);
		Console.Write (Run ("start " + launcher + " " + string.Join (" ", args.Skip (1))));
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "quit" || line.Trim () == "exit") break;
			if (line.Trim () != "") Console.Write (Run (line.Trim ()));
		}
		return 0;
	}

	// Runs one command and gives what the device prints for it: the command, any error, the screen.
	public static string Run (string line)
	{
		var sb = new StringBuilder ("> " + line + "\n");
		// The UI queue runs (posted activity starts, dialogs); background work only on `wait`.
		Try (sb, () => { if (Do (line.Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries))) AppHost.WaitIdle (5000, false); });
		Try (sb, () => sb.AppendLine (Screen ()));
		return sb.ToString ();
	}

	static void Try (StringBuilder sb, Action a)
	{
		try { a (); } catch (Exception e) {
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			sb.AppendLine ("error: " + e.GetType ().Name + ": " + e.Message);
		}
	}

	static Dictionary<string, string> Extras (IEnumerable<string> args)
		=> args.Select (a => a.Split (new [] { '=' }, 2)).ToDictionary (p => p [0], p => p.Length > 1 ? p [1] : "");

	static int Id (string name) => int.TryParse (name, out var n) ? n : ResourceTable.Id ("id", name) is int id && id != 0 ? id : ResourceTable.FrameworkId ("id", name);

	static T Find<T> (string id) where T : View
	{
		var a = AppHost.Current ?? throw new InvalidOperationException ("no activity");
		var v = a.FindViewById (Id (id)) ?? (a as ActivityGroup)?.CurrentActivity?.FindViewById (Id (id));
		return v as T ?? throw new ArgumentException ("no " + typeof (T).Name + " with id " + id);
	}

	// The activity whose options menu the action bar shows: the current tab's child when it has one.
	static Activity MenuOwner ()
	{
		var a = AppHost.Current;
		var child = (a as ActivityGroup)?.CurrentActivity;
		return child != null && (child.optionsMenu as MenuBuilder)?.Items.Count > 0 ? child : a;
	}

	static void Menu (string id, Action<MenuItemImpl> then = null)
	{
		var a = MenuOwner () ?? throw new InvalidOperationException ("no activity");
		// While an action view is expanded the Up button is its collapse button.
		if (id == "home" && (a.optionsMenu as MenuBuilder)?.Items.FirstOrDefault (i => i.Expanded)?.CollapseActionView () == true) return;
		var item = id == "home" ? new MenuItemImpl { Id = Android.Resource.Id.Home, Title = "home" }
			: (a.optionsMenu?.FindItem (Id (id)) as MenuItemImpl) ?? throw new ArgumentException ("no menu item " + id);
		// As the action bar does: the item is selected, then its collapsible action view expands.
		a.OnOptionsItemSelected (item);
		item.ExpandActionView ();
		then?.Invoke (item);
	}

	// Runs a command; false when there is nothing to wait for.
	static bool Do (string [] c)
	{
		switch (c [0]) {
		case "screen": return false;
		case "wait":
			if (c.Length > 1) System.Threading.Thread.Sleep (int.Parse (c [1]));
			AppHost.WaitIdle (30000);
			return false;
		case "tap": AppHost.RunOnUi (() => Find<View> (c [1]).PerformClick ()); break;
		case "item":
			AppHost.RunOnUi (() => {
				int n = int.Parse (c [2]);
				// A view group that is not a list (the tab headers): a finger on its child N, whose click `tap` also gives.
				if (!(Find<View> (c [1]) is AbsListView list)) {
					(Find<ViewGroup> (c [1]).GetChildAt (n) ?? throw new ArgumentException ("no child " + n + " in " + c [1])).PerformClick ();
					return;
				}
				ViewDump.Layout (AppHost.Current.Window.DecorView, ViewDump.ScreenWidth, ViewDump.ScreenHeight);
				list.PerformItemClick (list.RowView (n), n, list.ItemIdAt (n));
			});
			break;
		case "menu": AppHost.RunOnUi (() => Menu (c [1])); break;
		case "search":
			AppHost.RunOnUi (() => Menu (c [1], item => ((Android.Support.V7.Widget.SearchView) item.ActionView).SetQuery (string.Join (" ", c.Skip (2)), true)));
			break;
		case "back": AppHost.Back (); break;
		case "dialog":
			var what = string.Join (" ", c.Skip (1));
			if (what == "cancel") AppHost.CancelDialog ();
			else if (int.TryParse (what, out var n)) AppHost.PressDialog (n);
			else AppHost.PressDialog (what);
			break;
		case "drag":
			var p = c.Skip (1).Select (x => float.Parse (x, System.Globalization.CultureInfo.InvariantCulture)).ToArray ();
			AppHost.RunOnUi (() => Drag (AppHost.Current, p [0], p [1], p [2], p [3]));
			break;
		case "link": AppHost.RunOnUi (() => ViewDump.FollowLink (Find<Android.Webkit.WebView> (c [1]), c [2])); break;
		case "marker": Services.TapMarker (int.Parse (c [1])); break;
		case "infowindow": Services.TapInfoWindow (int.Parse (c [1])); break;
		case "gps" when c [1] == "on" || c [1] == "off": Services.GpsOn (c [1] == "on"); break;
		case "gps": Services.GpsFix (double.Parse (c [1], System.Globalization.CultureInfo.InvariantCulture), double.Parse (c [2], System.Globalization.CultureInfo.InvariantCulture)); break;
		case "network": AppHost.NetworkOn = c [1] == "on"; break;
		case "push": Services.Push (Extras (c.Skip (1))); break;
		case "token": Services.RefreshToken (); break;
		case "notification": AppHost.TapNotification (int.Parse (c [1])); break;
		case "start": AppHost.StartActivity (c [1], Extras (c.Skip (2))); break;
		default: throw new ArgumentException ("unknown command " + c [0]);
		}
		return true;
	}

	// A finger: down, ten moves, up, through the activity's DispatchTouchEvent after a layout pass.
	static void Drag (Activity a, float x1, float y1, float x2, float y2)
	{
		ViewDump.Layout (a.Window.DecorView, ViewDump.ScreenWidth, ViewDump.ScreenHeight);
		long t0 = Environment.TickCount;
		a.DispatchTouchEvent (MotionEvent.Obtain (t0, t0, MotionEventActions.Down, x1, y1, 0));
		for (int i = 1; i <= 10; i++)
			a.DispatchTouchEvent (MotionEvent.Obtain (t0, t0 + i * 16, MotionEventActions.Move, x1 + (x2 - x1) * i / 10, y1 + (y2 - y1) * i / 10, 0));
		a.DispatchTouchEvent (MotionEvent.Obtain (t0, t0 + 176, MotionEventActions.Up, x2, y2, 0));
	}

	static string Screen ()
	{
		var sb = new StringBuilder ();
		AppHost.RunOnUi (() => {
			var a = AppHost.Current;
			if (a == null) sb.AppendLine ("(home screen: no activity of the app)");
			else if (a is AppHost.OtherApp o) sb.AppendLine ("another app: " + o.What);
			else {
				sb.AppendLine ("activity " + a.GetType ().Name + "   [stack: " + string.Join (" > ", AppHost.Stack.Select (s => s.GetType ().Name)) + "]");
				ViewDump.Layout (a.Window.DecorView, ViewDump.ScreenWidth, ViewDump.ScreenHeight);
				Bar (a, sb);
				var child = (a as ActivityGroup)?.CurrentActivity;
				if (child != null) { sb.AppendLine ("tab activity " + child.GetType ().Name); Bar (child, sb); }
				ViewDump.Dump (a.Window.DecorView, sb, 1);
			}
			if (AppHost.Alert is AlertDialog d) {
				sb.AppendLine ("dialog: " + d.Title + (d.Message != null ? "\n  " + d.Message.Replace ("\n", "\n  ") : ""));
				var ch = d.Choices;
				for (int i = 0; i < ch.Count; i++) sb.AppendLine ("  [" + i + "] " + ch [i].Text);
			}
			Services.Describe (sb);
		});
		foreach (var e in AppHost.TakeEvents ()) sb.AppendLine ("* " + e);
		return sb.ToString ();
	}

	static void Bar (Activity a, StringBuilder sb)
	{
		var bar = (a as Android.Support.V7.App.AppCompatActivity)?.SupportActionBarIfAny;
		if (bar != null) {
			sb.AppendLine ("action bar: " + (bar.DisplayShowTitle ? "\"" + bar.Title + "\"" : "") + (bar.DisplayHomeAsUp ? " [up]" : ""));
			if (bar.CustomView != null && bar.DisplayShowCustom) ViewDump.Dump (bar.CustomView, sb, 2);
		}
		if (a.optionsMenu is MenuBuilder m && m.Items.Any (i => i.Visible))
			sb.AppendLine ("menu: " + string.Join (", ", m.Items.Where (i => i.Visible).Select (i => (ResourceTable.Name (i.Id) ?? i.Id.ToString ()) + (i.Title != null ? " \"" + i.Title + "\"" : "") + (i.Expanded ? " (expanded)" : "")))
				+ "   icons: " + string.Join (", ", m.Items.Where (i => i.Visible).Select (i => i.Icon?.ToString () ?? "-")));
	}
}
