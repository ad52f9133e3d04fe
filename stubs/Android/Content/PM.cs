// Stands in for Mono.Android's Android.Content.PM: the package manager answers for the app from its manifest (copied
// beside the app's assembly, or in Properties/ there) and knows no other package.
using System;
using System.IO;
using System.Xml.Linq;
using Android.Host;

namespace Android.Content.PM
{
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }
		public string VersionName { get; internal set; }
		public int VersionCode { get; internal set; }
	}

	public class ApplicationInfo : Java.Lang.Object
	{
		public int LabelRes { get; internal set; }
	}

	[Flags] public enum PackageInfoFlags { Activities = 1, MetaData = 128 }
	[Flags] public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }
	public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }
	public enum Permission { Granted = 0, Denied = -1 }
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1, Behind = 3 }

	public abstract class PackageManager : Java.Lang.Object
	{
		public class NameNotFoundException : Java.Lang.Throwable
		{
			public NameNotFoundException (string name) : base (name) { }
		}

		sealed class Device : PackageManager { }
		internal static readonly PackageManager Instance = new Device ();
		static PackageInfo manifest;
		static ApplicationInfo appInfo;

		internal static PackageInfo Manifest { get { Load (); return manifest; } }
		internal static ApplicationInfo AppInfo { get { Load (); return appInfo; } }

		internal static void Reset () => manifest = null;

		static void Load ()
		{
			if (manifest != null) return;
			XNamespace a = "http://schemas.android.com/apk/res/android";
			var path = Path.Combine (ResourceTable.BaseDir, "AndroidManifest.xml");
			if (!File.Exists (path)) path = Path.Combine (ResourceTable.BaseDir, "Properties", "AndroidManifest.xml");
			var root = File.Exists (path) ? XDocument.Load (path).Root : new XElement ("manifest");
			var label = (string) root.Element ("application")?.Attribute (a + "label") ?? "";
			appInfo = new ApplicationInfo { LabelRes = label.StartsWith ("@string/") ? ResourceTable.Id ("string", label.Substring (8)) : 0 };
			int.TryParse ((string) root.Attribute (a + "versionCode"), out var code);
			manifest = new PackageInfo { PackageName = (string) root.Attribute ("package") ?? "", VersionName = (string) root.Attribute (a + "versionName"), VersionCode = code };
		}

		// Only the app itself is installed: any other package (Facebook, Twitter...) is not found, as on the device.
		public virtual PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			// The flags are ignored. Android fills in the package's activities or metadata when
			// Activities or MetaData is asked for, while the PackageInfo returned here carries
			// only name and version.
			if (packageName != Manifest.PackageName) throw new NameNotFoundException (packageName);
			return new PackageInfo { PackageName = manifest.PackageName, VersionName = manifest.VersionName, VersionCode = manifest.VersionCode };
		}
	}
}
