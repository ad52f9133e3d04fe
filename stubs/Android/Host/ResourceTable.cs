// Stands in for Android's resource table (resources.arsc + the framework's): maps the app's generated Resource class
// ids to names and types, finds layout/menu/anim/xml files copied beside the app's assembly, and reads strings from
// Resources/values*/ XML. Framework ids come from the Android.Resource constants.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Host
{
	internal static class ResourceTable
	{
		static readonly object gate = new object ();
		static Dictionary<string, Dictionary<string, int>> byType;	// type -> name -> id
		static Dictionary<int, KeyValuePair<string, string>> byId;	// id -> (type, name)
		static readonly Dictionary<string, Dictionary<string, string>> strings = new Dictionary<string, Dictionary<string, string>> ();
		static string baseDir;

		internal static readonly Dictionary<string, string> Nested = new Dictionary<string, string> {
			{ "Animation", "anim" }, { "Attribute", "attr" }, { "Drawable", "drawable" }, { "Id", "id" }, { "Layout", "layout" },
			{ "Menu", "menu" }, { "String", "string" }, { "Style", "style" }, { "Xml", "xml" }, { "Mipmap", "mipmap" },
			{ "Dimension", "dimen" }, { "Color", "color" }, { "Raw", "raw" },
		};
		static readonly HashSet<string> fileTypes = new HashSet<string> { "anim", "drawable", "layout", "menu", "xml", "mipmap", "raw" };
		// Framework resources that the code names by string (GetIdentifier(..., "android")).
		internal const int StatusBarHeight = 0x01050017;

		// Folder of the app's assembly (where Resources/ and Assets/ are copied).
		internal static string BaseDir { get { Load (); return baseDir; } }

		// For tests: use this designer class and folder instead of the ones found through [ResourceDesigner] (null: those again).
		internal static void Use (Type designer, string dir)
		{
			lock (gate) {
				byType = null;
				strings.Clear ();
				Android.Content.PM.PackageManager.Reset ();
				if (designer != null) Build (designer, dir);
			}
		}

		static void Load ()
		{
			lock (gate) {
				if (byType != null)
					return;
				Type designer = null;
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
					if (asm.IsDynamic) continue;
					foreach (var a in asm.GetCustomAttributes<Android.Runtime.ResourceDesignerAttribute> ())
						if (a.IsApplication && designer == null)
							designer = asm.GetType (a.FullName);
				}
				Build (designer, designer == null ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName (designer.Assembly.Location));
			}
		}

		static void Build (Type designer, string dir)
		{
			var t = new Dictionary<string, Dictionary<string, int>> ();
			var i = new Dictionary<int, KeyValuePair<string, string>> ();
			void Add (Type nested)
			{
				if (!Nested.TryGetValue (nested.Name, out var type)) return;
				if (!t.TryGetValue (type, out var names)) t [type] = names = new Dictionary<string, int> ();
				foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static))
					if (f.FieldType == typeof (int)) {
						var id = (int) f.GetValue (null);
						names [f.Name] = id;
						if (!i.ContainsKey (id) || type != "attr") i [id] = new KeyValuePair<string, string> (type, f.Name);
					}
			}
			foreach (var n in typeof (Android.Resource).GetNestedTypes ()) Add (n);
			if (designer != null)
				foreach (var n in designer.GetNestedTypes ()) Add (n);
			baseDir = dir;
			byId = i;
			byType = t;
		}

		internal static int Id (string type, string name)
		{
			Load ();
			if (name == null || !byType.TryGetValue (type ?? "", out var names)) return 0;
			// File resources are lower-cased on the device; their designer fields keep the file's case.
			if (!fileTypes.Contains (type)) return names.TryGetValue (name, out var id) ? id : 0;
			if (name == name.ToLowerInvariant ())
				foreach (var kv in names)
					if (kv.Key.ToLowerInvariant () == name) return kv.Value;
			return 0;
		}

		internal static int FrameworkId (string type, string name)
		{
			if (type == "dimen" && name == "status_bar_height") return StatusBarHeight;
			var f = typeof (Android.Resource).GetNestedTypes ().Where (n => Nested.TryGetValue (n.Name, out var tt) && tt == type)
				.SelectMany (n => n.GetFields ()).FirstOrDefault (x => string.Equals (x.Name, name.Replace ("_", ""), StringComparison.OrdinalIgnoreCase));
			return f == null ? 0 : (int) f.GetValue (null);
		}

		internal static string Name (int id) { Load (); return byId.TryGetValue (id, out var e) ? e.Value : null; }
		internal static string Type (int id) { Load (); return byId.TryGetValue (id, out var e) ? e.Key : null; }

		internal static string FilePath (int id)
		{
			var type = Type (id);
			if (type == null || !fileTypes.Contains (type)) return null;
			return Path.Combine (BaseDir, "Resources", type, Name (id).ToLowerInvariant () + ".xml");
		}

		// The string with this id in the configuration's language (values-xx), else the default (values).
		internal static string GetString (int id)
		{
			if (Type (id) != "string")
				throw new Android.Content.Res.Resources.NotFoundException ("String resource ID #0x" + id.ToString ("x"));
			var name = Name (id);
			var lang = Android.Content.Res.Resources.Config.Locale?.Language;
			if (!string.IsNullOrEmpty (lang) && Strings ("values-" + lang).TryGetValue (name, out var s)) return s;
			if (Strings ("values").TryGetValue (name, out s)) return s;
			throw new Android.Content.Res.Resources.NotFoundException ("String resource ID #0x" + id.ToString ("x"));
		}

		static Dictionary<string, string> Strings (string folder)
		{
			lock (gate) {
				if (strings.TryGetValue (folder, out var d)) return d;
				d = new Dictionary<string, string> ();
				var dir = Path.Combine (BaseDir, "Resources", folder);
				if (Directory.Exists (dir))
					foreach (var f in Directory.GetFiles (dir, "*.xml"))
						foreach (var e in XDocument.Load (f).Root.Elements ("string"))
							d [(string) e.Attribute ("name")] = Unescape (e.Value);
				return strings [folder] = d;
			}
		}

		static string Unescape (string v)
		{
			v = v.Trim ();
			if (v.Length > 1 && v [0] == '"' && v [v.Length - 1] == '"') v = v.Substring (1, v.Length - 2);
			return v.Replace ("\\n", "\n").Replace ("\\'", "'").Replace ("\\\"", "\"").Replace ("\\t", "\t");
		}

		// Language folders (values-xx) present beside the app, for AssetManager.GetLocales.
		internal static IEnumerable<string> Languages ()
		{
			var dir = Path.Combine (BaseDir, "Resources");
			if (!Directory.Exists (dir)) return new string [0];
			return Directory.GetDirectories (dir, "values-*").Select (Path.GetFileName).Select (n => n.Substring (7))
				.Where (n => n.Length == 2 || (n.Length == 6 && n [2] == '-'));
		}
	}
}
