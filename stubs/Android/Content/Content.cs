// Stands in for Mono.Android's Android.Content: Context (resources, files and preferences under the device's data
// folder, system services, starting activities and services through Android.Host.AppHost), Intent, shared preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Host;
using Android.OS;

namespace Android.Content
{
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity", LayoutInflaterService = "layout_inflater",
			LocationService = "location", NotificationService = "notification", WindowService = "window";

		public virtual ApplicationInfo ApplicationInfo => PackageManager.AppInfo;
		public virtual AssetManager Assets => AssetManager.Instance;
		public virtual Java.IO.File FilesDir => AppHost.Dir ("files");
		public virtual Java.IO.File CacheDir => AppHost.Dir ("cache");
		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Get (name);
		public string GetString (int resId) => Resources.GetString (resId);
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual string PackageName => PackageManager.Manifest.PackageName;
		public virtual Resources Resources => Resources.Instance;
		public virtual Resources.Theme Theme => Resources.Instance.AppTheme;

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case ConnectivityService: return new Android.Net.ConnectivityManager ();
			case LayoutInflaterService: return Android.Views.LayoutInflater.From (this);
			case NotificationService: return new Android.App.NotificationManager ();
			case LocationService: return Android.Locations.LocationManager.Instance;
			case WindowService: return new Android.Views.WindowManagerImpl ();
			}
			return null;
		}

		public virtual void StartActivity (Intent intent) => AppHost.StartActivity (this, intent);
		public void StartActivity (Type type) => StartActivity (new Intent (this, type));
		public virtual ComponentName StartService (Intent service) => AppHost.StartService (this, service);
	}

	public class ContextWrapper : Context { }

	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public class ActivityNotFoundException : Java.Lang.Throwable
	{
		public ActivityNotFoundException (string message) : base (message) { }
	}

	[Flags]
	public enum ActivityFlags
	{
		ClearTask = 0x8000, ClearTop = 0x4000000, NewTask = 0x10000000, SingleTop = 0x20000000, NoHistory = 0x40000000,
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionView = "android.intent.action.VIEW", ActionCall = "android.intent.action.CALL",
			ActionSendto = "android.intent.action.SENDTO", ActionMain = "android.intent.action.MAIN";
		Bundle extras;

		public Intent () { }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }
		public Intent (Context packageContext, Type type) { ComponentType = type; }
		public Intent (Intent o) { Action = o.Action; Data = o.Data; ComponentType = o.ComponentType; Flags = o.Flags; if (o.extras != null) extras = new Bundle (o.extras); }

		public string Action { get; set; }
		public Android.Net.Uri Data { get; set; }
		public ActivityFlags Flags { get; set; }
		internal Type ComponentType { get; set; }
		public ComponentName Component => ComponentType == null ? null : new ComponentName (PackageManager.Manifest.PackageName, ComponentType.FullName);

		public Intent SetData (Android.Net.Uri data) { Data = data; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddFlags (ActivityFlags flags) { Flags |= flags; return this; }

		public Bundle Extras => extras == null ? null : new Bundle (extras);
		Bundle Put () => extras ?? (extras = new Bundle ());
		public Intent PutExtra (string name, string value) { Put ().Values [name] = value; return this; }
		public Intent PutExtras (Bundle b) { Put ().PutAll (b); return this; }
		public Intent PutStringArrayListExtra (string name, IList<string> value) { Put ().Values [name] = value?.ToList (); return this; }
		public string GetStringExtra (string name) => extras?.GetString (name);
		public IList<string> GetStringArrayListExtra (string name) => extras != null && extras.Values.TryGetValue (name, out var v) ? v as IList<string> : null;
		public bool HasExtra (string name) => extras != null && extras.ContainsKey (name);

		public override string ToString ()
			=> "Intent { " + (Action != null ? "act=" + Action + " " : "") + (Data != null ? "dat=" + Data + " " : "")
				+ (ComponentType != null ? "cmp=" + ComponentType.Name + " " : "")
				+ (extras != null ? "(" + string.Join (", ", extras.Values.Keys) + ") " : "") + "}";
	}

	public interface IDialogInterface : Android.Runtime.IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	public enum FileCreationMode { Private = 0 }

	public interface ISharedPreferences : Android.Runtime.IJavaObject
	{
		ISharedPreferencesEditor Edit ();
		bool GetBoolean (string key, bool defValue);
		string GetString (string key, string defValue);
		bool Contains (string key);
	}

	public interface ISharedPreferencesEditor : Android.Runtime.IJavaObject
	{
		void Apply ();
		bool Commit ();
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor Remove (string key);
	}

	// One preferences file per name under <data dir>/shared_prefs/, in Android's XML form.
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		static readonly Dictionary<string, SharedPreferences> open = new Dictionary<string, SharedPreferences> ();
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();
		readonly string path;

		SharedPreferences (string path)
		{
			this.path = path;
			if (File.Exists (path))
				foreach (var e in XDocument.Load (path).Root.Elements ())
					values [(string) e.Attribute ("name")] = e.Name == "boolean" ? (object) ((string) e.Attribute ("value") == "true") : e.Value;
		}

		internal static SharedPreferences Get (string name)
		{
			var path = Path.Combine (AppHost.DataDir, "shared_prefs", name + ".xml");
			lock (open) return open.TryGetValue (path, out var p) ? p : open [path] = new SharedPreferences (path);
		}

		public ISharedPreferencesEditor Edit () => new Editor (this);
		/// <summary>
		/// A value stored under the key with the other type gives defValue here (for example a
		/// string read as a boolean), while Android's SharedPreferences throws a ClassCastException
		/// in that case, as it does in GetString.
		/// </summary>
		public bool GetBoolean (string key, bool defValue) { lock (values) return values.TryGetValue (key, out var v) && v is bool b ? b : defValue; }
		public string GetString (string key, string defValue) { lock (values) return values.TryGetValue (key, out var v) && v is string s ? s : defValue; }
		public bool Contains (string key) { lock (values) return values.ContainsKey (key); }

		sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly SharedPreferences prefs;
			readonly Dictionary<string, object> changes = new Dictionary<string, object> ();
			public Editor (SharedPreferences prefs) { this.prefs = prefs; }
			public ISharedPreferencesEditor PutBoolean (string key, bool value) { changes [key] = value; return this; }
			public ISharedPreferencesEditor PutString (string key, string value) { changes [key] = value; return this; }
			public ISharedPreferencesEditor Remove (string key) { changes [key] = null; return this; }
			/// <summary>
			/// Apply writes the file before returning, as Commit does, while on Android Apply
			/// updates memory at once and writes the file in the background.
			/// </summary>
			public void Apply () => Commit ();
			public bool Commit ()
			{
				lock (prefs.values) {
					foreach (var kv in changes)
						if (kv.Value == null) prefs.values.Remove (kv.Key); else prefs.values [kv.Key] = kv.Value;
					Directory.CreateDirectory (Path.GetDirectoryName (prefs.path));
					new XDocument (new XElement ("map", prefs.values.Select (kv => kv.Value is bool b
						? new XElement ("boolean", new XAttribute ("name", kv.Key), new XAttribute ("value", b ? "true" : "false"))
						: new XElement ("string", new XAttribute ("name", kv.Key), kv.Value)))).Save (prefs.path);
				}
				// Commit returns true whenever it gets here. A failed write throws from
				// XDocument.Save instead of returning false as Android's Commit does.
				return true;
			}
		}
	}
}
