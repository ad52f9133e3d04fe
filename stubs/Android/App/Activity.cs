// Stands in for Mono.Android's Activity, ActivityGroup/TabActivity with their LocalActivityManager, Application,
// Fragment/FragmentManager and the manifest attributes. The lifecycle is driven by Android.Host.AppHost (the
// activity manager); the content view is inflated into the window's decor view.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
	/// <summary>
	/// Supplies the manifest attributes and an Activity whose lifecycle AppHost drives through
	/// MoveTo, which walks the states in order and calls each On hook as it passes that state; an
	/// ActivityGroup hands the same target to the children in its LocalActivityManager, before
	/// itself when moving down and after itself on resume, and committed fragments go into a plain
	/// list.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Icon { get; set; }
		public string Theme { get; set; }
		public bool MainLauncher { get; set; }
		public bool NoHistory { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ScreenOrientation ScreenOrientation { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) { Name = name; }
		public string Name { get; }
		public string Resource { get; set; }
		public string Value { get; set; }
	}

	public class Application : ContextWrapper
	{
		public static Context Context => AppHost.App;
	}

	public class Activity : ContextWrapper
	{
		internal enum State { New, Created, Started, Resumed, Paused, Stopped, Destroyed }
		internal State state;
		internal bool finishing;
		internal IMenu optionsMenu;
		Window window;
		FragmentManager fragments;

		public Intent Intent { get; set; }
		public Activity Parent { get; internal set; }
		public bool IsFinishing => finishing;
		public Window Window => window ?? (window = new Window (this));
		public IWindowManager WindowManager { get; } = new WindowManagerImpl ();
		public LayoutInflater LayoutInflater => LayoutInflater.From (this);
		public virtual MenuInflater MenuInflater => new MenuInflater (this);
		public FragmentManager FragmentManager => fragments ?? (fragments = new FragmentManager (this));

		/// <summary>
		/// Ignores the feature and always returns true, where Android returns false for a feature
		/// it does not support.
		/// </summary>
		public bool RequestWindowFeature (WindowFeatures featureId) => true;

		// The content frame (id Content) inside the window's decor view.
		internal ViewGroup ContentRoot {
			get {
				var decor = (ViewGroup) Window.DecorView;
				if (decor.FindViewById (Android.Resource.Id.Content) is ViewGroup c) return c;
				var frame = new Android.Widget.FrameLayout (this) { Id = Android.Resource.Id.Content };
				decor.AddView (frame);
				return frame;
			}
		}

		public virtual void SetContentView (int layoutResID)
		{
			var root = ContentRoot;
			root.RemoveAllViews ();
			LayoutInflater.From (this).Inflate (layoutResID, root);
			OnContentChanged ();
		}

		public virtual void OnContentChanged () { }

		public View FindViewById (int id) => Window.DecorView.FindViewById (id) ?? FindInActionBar (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		internal virtual View FindInActionBar (int id) => null;

		public void Finish () => AppHost.Finish (this);
		public void InvalidateOptionsMenu () => AppHost.Post (() => AppHost.BuildMenu (this));
		/// <summary>
		/// Only records the two resource names in AppHost.LastTransition; no animation runs, unlike
		/// Android.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim)
			=> AppHost.LastTransition = ResourceTable.Name (enterAnim) + "/" + ResourceTable.Name (exitAnim);

		// Inline on the UI thread, posted from any other thread.
		public void RunOnUiThread (Action action)
		{
			if (Looper.MainLooper.IsCurrent) action (); else Looper.MainLooper.Post (action);
		}

		/// <summary>
		/// Empty base hooks: an override that skips base.OnCreate still runs here, while Android
		/// throws SuperNotCalledException.
		/// </summary>
		protected virtual void OnCreate (Bundle savedInstanceState) { }
		protected virtual void OnStart () { }
		protected virtual void OnRestart () { }
		protected virtual void OnResume () { }
		protected virtual void OnPause () { }
		protected virtual void OnStop () { }
		protected virtual void OnDestroy () { }
		protected virtual void OnNewIntent (Intent intent) { }
		protected virtual void OnUserLeaveHint () { }
		public virtual void OnConfigurationChanged (Configuration newConfig) { }
		public virtual void OnLowMemory () { }
		public virtual void OnBackPressed () => Finish ();
		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, Permission [] grantResults) { }
		public virtual bool DispatchTouchEvent (MotionEvent ev) => Window.DecorView.DispatchTouchEvent (ev) || OnTouchEvent (ev);
		public virtual bool OnTouchEvent (MotionEvent e) => false;

		// The lifecycle steps, as the activity manager runs them (children of an ActivityGroup follow their parent).
		internal void PerformCreate () { state = State.Created; OnCreate (null); }
		internal void PerformNewIntent (Intent intent) => OnNewIntent (intent);
		internal void PerformUserLeaveHint () => OnUserLeaveHint ();
		internal void PerformOptionsMenu (IMenu menu) { if (OnCreateOptionsMenu (menu)) optionsMenu = menu; else optionsMenu = null; }
		internal virtual void MoveTo (State target)
		{
			if (state == State.Destroyed) return;
			if (target == State.Resumed) {
				if (state == State.Stopped) { OnRestart (); state = State.Created; }
				if (state == State.Created) { state = State.Started; OnStart (); }
				if (state != State.Resumed) { state = State.Resumed; OnResume (); }
				return;
			}
			if (state == State.Resumed) { state = State.Paused; OnPause (); }
			if (target == State.Paused) return;
			if (state == State.Paused || state == State.Started) { state = State.Stopped; OnStop (); }
			if (target == State.Destroyed) { state = State.Destroyed; OnDestroy (); }
		}
	}

	public class ActivityGroup : Activity
	{
		public ActivityGroup () { LocalActivityManager = new LocalActivityManager (this, true); }
		public LocalActivityManager LocalActivityManager { get; }
		public Activity CurrentActivity => LocalActivityManager.CurrentActivity;

		internal override void MoveTo (State target)
		{
			if (target != State.Resumed) LocalActivityManager.MoveAll (target);
			base.MoveTo (target);
			if (target == State.Resumed) LocalActivityManager.MoveAll (target);
		}
	}

	public class TabActivity : ActivityGroup
	{
		Android.Widget.TabHost tabHost;
		public Android.Widget.TabHost TabHost => tabHost;

		// As on Android: the TabHost of the content (id tabhost) is set up with this activity's LocalActivityManager.
		public override void OnContentChanged ()
		{
			tabHost = FindViewById<Android.Widget.TabHost> (Android.Resource.Id.TabHost);
			tabHost?.Setup (LocalActivityManager);
		}
	}

	// Runs the activities embedded in an ActivityGroup (the tabs of a TabActivity): each child has Parent set and
	// follows the parent's lifecycle; in single mode only the current child is resumed.
	public class LocalActivityManager : Java.Lang.Object
	{
		readonly Activity parent;
		readonly bool singleMode;
		readonly Dictionary<string, Activity> children = new Dictionary<string, Activity> ();

		public LocalActivityManager (Activity parentActivity, bool singleMode) { parent = parentActivity; this.singleMode = singleMode; }
		public Activity CurrentActivity { get; private set; }
		public string CurrentId { get; private set; }
		public Activity GetActivity (string id) => children.TryGetValue (id, out var a) ? a : null;

		public Window StartActivity (string id, Intent intent)
		{
			children.TryGetValue (id, out var a);
			if (singleMode && CurrentActivity != null && CurrentActivity != a && CurrentActivity.state == Activity.State.Resumed)
				CurrentActivity.MoveTo (Activity.State.Paused);
			if (a == null) {
				a = (Activity) Activator.CreateInstance (intent.ComponentType, true);
				a.Parent = parent;
				a.Intent = intent;
				children [id] = a;
				a.PerformCreate ();
				AppHost.Post (() => AppHost.BuildMenu (a));
			}
			CurrentActivity = a;
			CurrentId = id;
			if (parent.state == Activity.State.Resumed) a.MoveTo (Activity.State.Resumed);
			return a.Window;
		}

		internal void MoveAll (Activity.State target)
		{
			foreach (var a in children.Values.ToList ())
				if (target != Activity.State.Resumed) a.MoveTo (target);
				else if (a == CurrentActivity || !singleMode) a.MoveTo (target);
			if (target == Activity.State.Destroyed) children.Clear ();
		}
	}

	public class Fragment : Java.Lang.Object
	{
		public Activity Activity { get; internal set; }
		public int Id { get; internal set; }
		public virtual View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
	}

	// Holds the activity's fragments (the layout inflater adds those of <fragment> tags).
	public class FragmentManager : Java.Lang.Object
	{
		readonly Activity activity;
		readonly List<Fragment> fragments = new List<Fragment> ();
		internal FragmentManager (Activity activity) { this.activity = activity; }
		public FragmentTransaction BeginTransaction () => new FragmentTransaction (f => { f.Activity = activity; fragments.Add (f); });
		public T FindFragmentById<T> (int id) where T : Fragment => fragments.LastOrDefault (f => f.Id == id) as T;
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		readonly List<Fragment> added = new List<Fragment> ();
		readonly Action<Fragment> commit;
		internal FragmentTransaction (Action<Fragment> commit) { this.commit = commit; }
		public FragmentTransaction Add (int containerViewId, Fragment fragment) { fragment.Id = containerViewId; added.Add (fragment); return this; }
		/// <summary>
		/// Applies the fragments at once and returns 0, whereas Android schedules the commit for
		/// later on the main thread and returns a negative number unless the transaction was added
		/// to the back stack.
		/// </summary>
		public int Commit () { added.ForEach (commit); return 0; }
	}
}
