// Stands in for Mono.Android's Android.Content.Res: Resources over Android.Host.ResourceTable (ids, strings that
// throw NotFoundException when unknown, drawables), the configuration's locale, the theme's action bar size, and the
// assets copied beside the app's assembly.
using System;
using System.IO;
using System.Linq;
using Android.Host;
using Android.Util;

namespace Android.Content.Res
{
	public class Configuration : Java.Lang.Object
	{
		public Configuration () { }
		public Configuration (Configuration o) { Locale = o.Locale; }
		public Java.Util.Locale Locale { get; set; }
	}

	public class Resources : Java.Lang.Object
	{
		public class NotFoundException : Java.Lang.Throwable
		{
			public NotFoundException (string message) : base (message) { }
		}

		internal static readonly Resources Instance = new Resources ();
		internal static Configuration Config = new Configuration { Locale = Java.Util.Locale.Default };
		internal readonly Theme AppTheme = new Theme ();

		public static Resources System => Instance;
		public Configuration Configuration => new Configuration (Config);
		public DisplayMetrics DisplayMetrics => new DisplayMetrics { Density = 3, ScaledDensity = 3, DensityDpi = 480, WidthPixels = 1080, HeightPixels = 1920, Xdpi = 480, Ydpi = 480 };

		public void UpdateConfiguration (Configuration config, DisplayMetrics metrics) { Config = new Configuration (config); }

		// 0 for names the package does not have, as on Android.
		public int GetIdentifier (string name, string defType, string defPackage)
		{
			if (string.IsNullOrEmpty (name)) return 0;
			if (defPackage == "android") return ResourceTable.FrameworkId (defType, name);
			return defPackage == null || defPackage == PM.PackageManager.Manifest.PackageName ? ResourceTable.Id (defType, name) : 0;
		}

		public string GetString (int id) => ResourceTable.GetString (id);

		public int GetDimensionPixelSize (int id)
		{
			if (id == ResourceTable.StatusBarHeight) return 72;
			throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
		}

		public Android.Graphics.Drawables.Drawable GetDrawable (int id)
		{
			var type = ResourceTable.Type (id);
			if (type != "drawable" && type != "mipmap") throw new NotFoundException ("Resource ID #0x" + id.ToString ("x"));
			return new Android.Graphics.Drawables.BitmapDrawable (this, Android.Graphics.BitmapFactory.DecodeResource (this, id, null));
		}

		public sealed class Theme : Java.Lang.Object
		{
			// The action bar is 56dp tall (a complex dimension: value << 8 | unit).
			public bool ResolveAttribute (int resid, TypedValue outValue, bool resolveRefs)
			{
				if (resid != Android.Resource.Attribute.ActionBarSize) return false;
				outValue.Data = 56 << 8 | (int) ComplexUnitType.Dip;
				return true;
			}
		}
	}

	public sealed class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager Instance = new AssetManager ();
		static string Root => Path.Combine (ResourceTable.BaseDir, "Assets");
		public Stream Open (string fileName) => File.OpenRead (Path.Combine (Root, fileName));
		public string [] List (string path)
		{
			var dir = Path.Combine (Root, path);
			return Directory.Exists (dir) ? Directory.GetFileSystemEntries (dir).Select (Path.GetFileName).ToArray () : new string [0];
		}
		// The device's locale plus the languages the app has strings for.
		public string [] GetLocales () => new [] { "en" }.Concat (ResourceTable.Languages ()).Distinct ().ToArray ();
	}
}
