// Stands in for the Android system's side of an app: the activity manager (task stack, lifecycle, launch flags,
// other apps for implicit intents), the UI thread, services, dialogs, toasts and notifications as state that the
// device (stubs/Device) and the tests drive and print. Not part of the Android API.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android.Host
{
	public static class AppHost
	{
		static readonly List<Activity> stack = new List<Activity> ();
		static readonly List<string> events = new List<string> ();
		static readonly List<Dialog> dialogs = new List<Dialog> ();
		static readonly List<Notification> notifications = new List<Notification> ();
		static readonly Dictionary<Type, IntentService> services = new Dictionary<Type, IntentService> ();
		static string dataDir;
		internal static int busyWorkers;
		static readonly List<System.Threading.Tasks.Task> tasks = new List<System.Threading.Tasks.Task> ();

		public static Application App { get; } = new Application ();
		static bool networkOn = true;
		public static bool NetworkOn { get => networkOn; set { networkOn = value; _ = Android.Net.OfflineRequests.Registered; } }
		public static string LastTransition { get; internal set; }

		// The device's data folder: $ANDROID_DATA_DIR, else ./device-data.
		public static string DataDir {
			get => dataDir ?? (dataDir = Path.GetFullPath (Environment.GetEnvironmentVariable ("ANDROID_DATA_DIR") ?? "device-data"));
			set => dataDir = Path.GetFullPath (value);
		}

		internal static Java.IO.File Dir (string name)
		{
			var d = Path.Combine (DataDir, name);
			Directory.CreateDirectory (d);
			return new Java.IO.File (d);
		}

		public static IReadOnlyList<Activity> Stack { get { lock (stack) return stack.ToList (); } }
		// The top activity that is not finishing (the resumed one once queued work has run).
		public static Activity Current { get { lock (stack) return stack.LastOrDefault (a => !a.finishing); } }
		// What happened since the last TakeEvents (toasts, dialogs, notifications, other apps opened, crashes).
		public static List<string> Events => events;
		public static List<string> TakeEvents () { lock (events) { var l = events.ToList (); events.Clear (); return l; } }
		internal static void Record (string what) { lock (events) events.Add (what); }

		public static Dialog Dialog { get { lock (dialogs) return dialogs.LastOrDefault (); } }
		// The open alert (a HUD may show over it): what the device prints and presses.
		internal static AlertDialog Alert { get { lock (dialogs) return dialogs.OfType<AlertDialog> ().LastOrDefault (); } }
		public static IReadOnlyList<Notification> Notifications { get { lock (notifications) return notifications.ToList (); } }

		// ---- UI thread

		internal static void Post (Action action) => Looper.MainLooper.Post (action);

		// Runs on the UI thread and waits; inline when already there. An exception of the action is rethrown here.
		public static void RunOnUi (Action action)
		{
			var looper = Looper.MainLooper;
			if (looper.IsCurrent) { action (); return; }
			Exception error = null;
			using (var done = new ManualResetEventSlim ()) {
				looper.Post (() => { try { action (); } catch (Exception e) { error = e; } finally { done.Set (); } });
				done.Wait ();
			}
			if (error != null) throw new TargetInvocationException (error.Message, error);
		}

		// Busy thread-pool threads not counting the caller; the fewest seen (from the start) are the host's own (a test runner's).
		static int BusyPool ()
		{
			ThreadPool.GetMaxThreads (out var maxW, out var maxIo);
			ThreadPool.GetAvailableThreads (out var w, out var io);
			return maxW - w + maxIo - io - (Thread.CurrentThread.IsThreadPoolThread ? 1 : 0);
		}
		static int poolFloor = BusyPool ();

		// Work the app queues (Task.Run) starts on a thread at once, as WaitIdle counts busy threads, not queued work.
		static AppHost ()
		{
			ThreadPool.GetMinThreads (out var w, out var io);
			ThreadPool.SetMinThreads (Math.Max (w, 64), io);
		}

		// Waits until the UI queue has nothing due and (with background) no IntentService, async handler or tracked task runs and the thread
		// pool is quiet (with background, also once the screen is laid out again), or ms pass.
		public static bool WaitIdle (int ms = 5000, bool background = true)
		{
			var end = DateTime.UtcNow.AddMilliseconds (ms);
			int quiet = 0;
			bool laidOut = false;
			while (DateTime.UtcNow < end) {
				var pool = BusyPool ();
				poolFloor = Math.Min (poolFloor, pool);
				bool tasksDone;
				lock (tasks) { tasks.RemoveAll (t => t.IsCompleted); tasksDone = tasks.Count == 0; }
				if (!Looper.MainLooper.IsIdle (300) || background && (busyWorkers != 0 || !tasksDone || pool > poolFloor)) {
					quiet = 0;
					laidOut = false;
				} else if (++quiet >= 3) {
					if (laidOut || !background) return true;
					// As Android draws after changes: a layout pass, which asks lists and pagers for the rows they show.
					RunOnUi (LayOut);
					laidOut = true;
					quiet = 2;
				}
				Thread.Sleep (20);
			}
			return false;
		}

		static void LayOut ()
		{
			try {
				if (Current is Activity a && !(a is OtherApp)) ViewDump.Layout (a.Window.DecorView, ViewDump.ScreenWidth, ViewDump.ScreenHeight);
			} catch (Exception e) { Crash (e); }
		}

		// Background work of the stand-in (image downloads, pushes) that WaitIdle waits for.
		public static void Track (System.Threading.Tasks.Task task) { lock (tasks) tasks.Add (task); }

		internal static void Crash (Exception e)
		{
			Record ("crash: " + e.GetType ().Name + ": " + e.Message);
			Console.Error.WriteLine (e);
		}

		// ---- activity manager

		public static Activity Start (Intent intent)
		{
			RunOnUi (() => Launch (intent));
			return Current;
		}

		public static Activity StartActivity (string className, IDictionary<string, string> extras = null)
		{
			var type = AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).SelectMany (Types)
				.FirstOrDefault (t => typeof (Activity).IsAssignableFrom (t) && (t.Name == className || t.FullName == className))
				?? throw new ArgumentException ("no activity " + className);
			var intent = new Intent (App, type);
			if (extras != null) foreach (var kv in extras) intent.PutExtra (kv.Key, kv.Value);
			return Start (intent);
		}

		static IEnumerable<Type> Types (Assembly a)
		{
			try { return a.GetTypes (); } catch (ReflectionTypeLoadException e) { return e.Types.Where (t => t != null); }
		}

		// The Back key: cancels a cancelable dialog, else collapses an expanded action view, else goes to the current activity
		// (the current tab's child first).
		public static void Back () => RunOnUi (() => {
			var d = Dialog;
			if (d != null) { if (d.cancelable) d.Cancel (); return; }
			var a = Current;
			if (a == null) return;
			var t = (a as ActivityGroup)?.CurrentActivity ?? a;
			// An expanded action view (the search field) collapses first, as AppCompat's action bar does.
			if ((t.optionsMenu ?? a.optionsMenu) is Android.Views.MenuBuilder m && m.Items.FirstOrDefault (i => i.Expanded)?.CollapseActionView () == true) return;
			t.OnBackPressed ();
		});

		// For tests: all activities, dialogs, notifications, pending intents and events are gone; the network and location are as on a new device.
		public static void Reset () => RunOnUi (() => {
			foreach (var a in Stack.Reverse ()) a.MoveTo (Activity.State.Destroyed);
			lock (stack) stack.Clear ();
			lock (dialogs) { dialogs.ForEach (d => d.IsShowing = false); dialogs.Clear (); }
			lock (notifications) notifications.Clear ();
			TakeEvents ();
			NetworkOn = true;
			Android.Locations.LocationManager.Instance.Reset ();
			PendingIntent.Clear ();
		});

		internal static void KillProcess ()
		{
			Record ("process killed");
			lock (stack) stack.Clear ();
			lock (dialogs) dialogs.Clear ();
		}

		// Context.StartActivity: an explicit intent is launched from the UI queue, as on Android; an implicit one opens
		// another app on the device (browser, dialer, mail, settings) or throws ActivityNotFoundException.
		internal static void StartActivity (Context from, Intent intent)
		{
			// A start by the app is the user's choice: the activity in front hears it leaves (onUserLeaveHint) first.
			if (intent.ComponentType != null) { Current?.PerformUserLeaveHint (); Post (() => Launch (new Intent (intent))); return; }
			var scheme = intent.Data?.Scheme?.ToLowerInvariant ();
			string app = null;
			if (intent.Action == Intent.ActionView && (scheme == "http" || scheme == "https" || scheme == "geo")) app = "browser";
			else if ((intent.Action == Intent.ActionCall || intent.Action == Intent.ActionView) && scheme == "tel") app = "dialer";
			else if ((intent.Action == Intent.ActionSendto || intent.Action == Intent.ActionView) && scheme == "mailto") app = "mail";
			else if (intent.Action != null && intent.Action.StartsWith ("android.settings.")) app = "settings";
			if (app == null) throw new ActivityNotFoundException ("No Activity found to handle " + intent);
			Current?.PerformUserLeaveHint ();
			Record ("opened by another app (" + app + "): " + (intent.Data?.ToString () ?? intent.Action));
			Post (() => Show (new OtherApp { What = app + ": " + (intent.Data?.ToString () ?? intent.Action), Intent = intent }));
		}

		// An activity of another app: it covers the app's activities until Back.
		internal sealed class OtherApp : Activity { internal string What; }

		static void Launch (Intent intent)
		{
			var type = intent.ComponentType;
			var attr = type.GetCustomAttribute<ActivityAttribute> ();
			bool singleTop = attr?.LaunchMode == LaunchMode.SingleTop || (intent.Flags & ActivityFlags.SingleTop) != 0;
			var top = Current;
			if ((intent.Flags & (ActivityFlags.ClearTask | ActivityFlags.NewTask)) == (ActivityFlags.ClearTask | ActivityFlags.NewTask)) {
				top?.MoveTo (Activity.State.Paused);
				foreach (var a in Stack.Reverse ()) Destroy (a);
			} else if ((intent.Flags & ActivityFlags.ClearTop) != 0) {
				var found = Stack.LastOrDefault (a => a.GetType () == type && !a.finishing);
				if (found != null) {
					foreach (var a in Stack.SkipWhile (a => a != found).Skip (1).Reverse ()) Destroy (a);
					if (singleTop) { NewIntent (found, intent); return; }
					Destroy (found);
				}
			} else if (singleTop && top != null && top.GetType () == type) {
				NewIntent (top, intent);
				return;
			}
			Show ((Activity) Activator.CreateInstance (type, true), intent);
		}

		static void NewIntent (Activity a, Intent intent)
		{
			a.MoveTo (Activity.State.Paused);
			a.PerformNewIntent (intent);
			a.MoveTo (Activity.State.Resumed);
		}

		// A new activity on top: the one below pauses, the new one is created, started and resumed, then the one below
		// stops (or is finished when it has NoHistory).
		static void Show (Activity a, Intent intent = null)
		{
			var prev = Current;
			prev?.MoveTo (Activity.State.Paused);
			if (intent != null) a.Intent = intent;
			lock (stack) stack.Add (a);
			a.PerformCreate ();
			if (a.finishing) { Destroy (a); prev?.MoveTo (Activity.State.Resumed); return; }
			a.MoveTo (Activity.State.Resumed);
			Post (() => BuildMenu (a));
			if (prev == null) return;
			if (prev.GetType ().GetCustomAttribute<ActivityAttribute> ()?.NoHistory == true || (prev.Intent != null && (prev.Intent.Flags & ActivityFlags.NoHistory) != 0))
				Destroy (prev);
			else
				prev.MoveTo (Activity.State.Stopped);
		}

		internal static void BuildMenu (Activity a)
		{
			if (a.state == Activity.State.Destroyed || a is OtherApp) return;
			a.PerformOptionsMenu (new Android.Views.MenuBuilder ());
		}

		// Finish marks the activity at once; it leaves the stack from the UI queue. A child finishes its parent.
		internal static void Finish (Activity a)
		{
			if (a.Parent != null) { a.finishing = true; Finish (a.Parent); return; }
			if (a.finishing) return;
			a.finishing = true;
			Post (() => Remove (a));
		}

		static void Remove (Activity a)
		{
			bool wasTop;
			lock (stack) { if (!stack.Contains (a)) return; wasTop = stack.Last () == a; }
			if (!wasTop) { Destroy (a); return; }
			a.MoveTo (Activity.State.Paused);
			lock (stack) stack.Remove (a);
			var next = Current;
			next?.MoveTo (Activity.State.Resumed);
			Destroy (a);
		}

		static void Destroy (Activity a)
		{
			a.finishing = true;
			lock (stack) stack.Remove (a);
			a.MoveTo (Activity.State.Destroyed);
			lock (dialogs) dialogs.RemoveAll (d => d.Context == a);
		}

		// ---- dialogs, notifications, services

		internal static void Shown (Dialog d, bool showing)
		{
			lock (dialogs) { dialogs.Remove (d); if (showing) dialogs.Add (d); }
		}

		// Presses entry n of the open dialog: its list entries first, then its buttons (as the device prints them).
		public static void PressDialog (int n) => RunOnUi (() => (Alert ?? throw new InvalidOperationException ("no dialog")).Press (n));
		public static void PressDialog (string text) => RunOnUi (() => {
			var d = Alert ?? throw new InvalidOperationException ("no dialog");
			var i = d.Choices.FindIndex (c => string.Equals (c.Text, text, StringComparison.OrdinalIgnoreCase));
			if (i < 0) throw new ArgumentException ("no entry " + text);
			d.Press (i);
		});
		public static void CancelDialog () => RunOnUi (() => Alert?.Cancel ());

		internal static void Notify (Notification n)
		{
			lock (notifications) { notifications.RemoveAll (x => x.id == n.id); notifications.Add (n); }
			Record ("notification: " + n.title + ": " + n.text);
		}

		public static void TapNotification (int n) => RunOnUi (() => {
			var nt = Notifications [n];
			if (nt.autoCancel) lock (notifications) notifications.Remove (nt);
			nt.contentIntent?.Send ();
		});

		internal static ComponentName StartService (Context from, Intent intent)
		{
			var type = intent.ComponentType;
			if (type == null) return null;
			if (typeof (IntentService).IsAssignableFrom (type)) {
				IntentService s;
				lock (services)
					if (!services.TryGetValue (type, out s)) {
						services [type] = s = (IntentService) Activator.CreateInstance (type, true);
						s.Start ();
					}
				s.Enqueue (intent);
			}
			return intent.Component;
		}

		// A service instance as the system makes it (for services that the system calls directly, e.g. GCM listeners).
		public static Service CreateService (Type type)
		{
			var s = (Service) Activator.CreateInstance (type, true);
			s.OnCreate ();
			return s;
		}

		internal static void ServiceDone (IntentService s) { lock (services) services.Remove (s.GetType ()); }
	}
}
