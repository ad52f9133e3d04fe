// Stand-in for Mono.Android's LayoutInflater, MenuInflater, IMenu/IMenuItem: layouts and menus are inflated from the app's
// XML files (Host.ResourceTable.FilePath). A tag maps to a stand-in class by simple name (android.widget/view/webkit), to a
// managed class by full name, or to a class whose [Register] Java name matches; views are made with (Context, IAttributeSet).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Host;
using Android.Runtime;
using Android.Support.V4.View;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class InflateException : Exception
	{
		public InflateException (string message, Exception inner = null) : base (message, inner) { }
	}

	// The attributes of one XML element, handed to (Context, IAttributeSet) constructors.
	internal sealed class XmlAttrs : Java.Lang.Object, IAttributeSet
	{
		internal readonly XElement Element;
		internal XmlAttrs (XElement e) { Element = e; }
	}

	public class LayoutInflater : Java.Lang.Object
	{
		internal static readonly XNamespace A = "http://schemas.android.com/apk/res/android";
		public Context Context { get; }
		LayoutInflater (Context context) { Context = context; }
		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			var e = Load (resource);
			if (e.Name.LocalName == "merge") {
				if (root == null || !attachToRoot) throw new InflateException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				InflateChildren (e, root);
				return root;
			}
			var v = CreateView (e, root);
			if (root != null) {
				var lp = Params (e, root);
				if (attachToRoot) root.AddView (v, lp); else v.LayoutParameters = lp;
			}
			return attachToRoot && root != null ? root : v;
		}

		internal static XElement Load (int resource)
		{
			string path = ResourceTable.FilePath (resource);
			// A missing layout or menu throws InflateException here, where Android throws
			// Resources.NotFoundException.
			if (path == null || !System.IO.File.Exists (path))
				throw new InflateException ("Resource ID #0x" + resource.ToString ("x") + " not found");
			return XDocument.Load (path).Root;
		}

		void InflateChildren (XElement parentElement, ViewGroup parent)
		{
			foreach (var e in parentElement.Elements ()) {
				switch (e.Name.LocalName) {
				// The tag is skipped, so nothing takes focus; Android gives focus to the enclosing
				// view.
				case "requestFocus": continue;
				case "include":
					var inner = Load (ResourceTable.Id ("layout", Ref (Attr (e, "layout")).Item2));
					if (inner.Name.LocalName == "merge") { InflateChildren (inner, parent); continue; }
					var iv = CreateView (inner, parent);
					int id = IdOf (Attr (e, "id"));
					if (id != 0) iv.Id = id;
					// The include's layout_ attributes win only when it sets layout_width, and its
					// android:visibility is not applied, unlike Android, which also copies the
					// include's visibility to the view.
					parent.AddView (iv, Params (Attr (e, "layout_width") != null ? e : inner, parent));
					continue;
				}
				parent.AddView (CreateView (e, parent), Params (e, parent));
			}
		}

		View CreateView (XElement e, ViewGroup parent)
		{
			string tag = e.Name.LocalName;
			if (tag == "view") tag = (string)e.Attribute ("class");
			View v;
			if (tag == "fragment")
				v = FragmentView (e, parent);
			else {
				var t = ResolveClass (tag);
				if (t == null || !typeof (View).IsAssignableFrom (t)) throw new InflateException ("Binary XML file: Error inflating class " + tag);
				v = (View)New (t, Context, e);
			}
			if (v.Context == null) v.Context = Context;
			Apply (v, e);
			if (v is ViewGroup g) InflateChildren (e, g);
			return v;
		}

		// <fragment android:name="..."/>: the fragment is made and added to the activity's FragmentManager under the
		// element's id; its view takes the place of the tag.
		View FragmentView (XElement e, ViewGroup parent)
		{
			string cls = Attr (e, "name") ?? (string)e.Attribute ("class");
			var t = ResolveClass (cls);
			if (t == null) throw new InflateException ("Binary XML file: Error inflating class fragment " + cls);
			var f = (Fragment)Activator.CreateInstance (t);
			var act = Context as Activity;
			act?.FragmentManager.BeginTransaction ().Add (IdOf (Attr (e, "id")), f).Commit ();
			// A fragment whose OnCreateView returns null leaves an empty FrameLayout here, where
			// Android throws that the fragment did not create a view.
			return f.OnCreateView (this, parent, null) ?? new FrameLayout (Context);
		}

		internal static object New (Type t, Context ctx, XElement e)
		{
			var c2 = t.GetConstructor (new [] { typeof (Context), typeof (IAttributeSet) });
			try {
				if (c2 != null) return c2.Invoke (new object [] { ctx, e == null ? null : new XmlAttrs (e) });
				// A view with only a (Context) constructor is still made here; Android's inflater
				// needs the (Context, AttributeSet) one and fails without it.
				return Activator.CreateInstance (t, ctx);
			} catch (TargetInvocationException ex) {
				throw new InflateException ("Binary XML file: Error inflating class " + t.FullName, ex.InnerException);
			}
		}

		/// <summary>
		/// Tags match class names ignoring case here, while Android's class lookup is
		/// case-sensitive.
		/// </summary>
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type> (StringComparer.OrdinalIgnoreCase);

		internal static Type ResolveClass (string tag)
		{
			lock (classes) {
				if (classes.TryGetValue (tag, out var t)) return t;
				string simple = tag;
				foreach (var p in new [] { "android.widget.", "android.view.", "android.webkit." })
					if (tag.StartsWith (p)) simple = tag.Substring (p.Length);
				var own = typeof (View).Assembly;
				if (!simple.Contains ("."))
					t = own.GetType ("Android.Widget." + simple) ?? own.GetType ("Android.Views." + simple) ?? own.GetType ("Android.Webkit." + simple);
				foreach (var asm in AppDomain.CurrentDomain.GetAssemblies ()) {
					if (t != null) break;
					string an = asm.GetName ().Name;
					if (an.StartsWith ("System") || an == "mscorlib" || an.StartsWith ("Microsoft") || an.StartsWith ("xunit")) continue;
					Type [] types;
					try { types = asm.GetTypes (); } catch (ReflectionTypeLoadException ex) { types = ex.Types.Where (x => x != null).ToArray (); }
					t = types.FirstOrDefault (x => string.Equals (x.FullName, tag, StringComparison.OrdinalIgnoreCase)
						|| x.GetCustomAttribute<RegisterAttribute> (false)?.Name.Replace ('/', '.').Replace ('$', '.') == tag);
				}
				return classes [tag] = t;
			}
		}

		internal static string Attr (XElement e, string name) => (string)e.Attribute (A + name) ?? e.Attributes ().FirstOrDefault (a => a.Name.LocalName == name)?.Value;

		// "@+id/x", "@android:id/x" -> ("id", "x", framework?)
		internal static Tuple<string, string, bool> Ref (string v)
		{
			if (v == null || !v.StartsWith ("@")) return null;
			bool fw = v.Contains ("android:");
			v = v.TrimStart ('@', '+').Replace ("android:", "");
			int i = v.IndexOf ('/');
			return i < 0 ? null : Tuple.Create (v.Substring (0, i), v.Substring (i + 1), fw);
		}

		internal static int IdOf (string v)
		{
			var r = Ref (v);
			if (r == null) return 0;
			if (r.Item3) return ResourceTable.FrameworkId ("id", r.Item2);
			return ResourceTable.Id ("id", r.Item2);
		}

		internal static string Text (string v)
		{
			var r = Ref (v);
			if (r == null || r.Item1 != "string") return v;
			int id = ResourceTable.Id ("string", r.Item2);
			return id == 0 ? v : ResourceTable.GetString (id);
		}

		internal static Drawable DrawableOf (string v)
		{
			if (v == null) return null;
			if (v.StartsWith ("#")) return new ColorDrawable (Color.ParseColor (v));
			var r = Ref (v);
			return r == null ? null : Drawable.FromResource (ResourceTable.Id (r.Item1, r.Item2));
		}

		// Sizes in pixels on the stand-in's screen (density 3); match_parent -1, wrap_content -2.
		internal static int Dim (string v, int def)
		{
			if (v == null) return def;
			if (v == "match_parent" || v == "fill_parent") return -1;
			if (v == "wrap_content") return -2;
			int n = 0;
			while (n < v.Length && (char.IsDigit (v [n]) || v [n] == '.' || v [n] == '-')) n++;
			if (n == 0 || !float.TryParse (v.Substring (0, n), NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return def;
			// Every unit except px, including sp, pt, in and mm, is scaled by the density as dp;
			// Android scales sp by the font scale and pt, in and mm by the screen's dpi.
			return (int)Math.Round (v.EndsWith ("px") ? f : f * ViewDump.Density);
		}

		static ViewGroup.LayoutParams Params (XElement e, ViewGroup parent)
		{
			var lp = parent.NewParams (Dim (Attr (e, "layout_width"), -2), Dim (Attr (e, "layout_height"), -2));
			if (lp is ViewGroup.MarginLayoutParams m) {
				int all = Dim (Attr (e, "layout_margin"), 0);
				m.SetMargins (Dim (Attr (e, "layout_marginLeft"), all), Dim (Attr (e, "layout_marginTop"), all), Dim (Attr (e, "layout_marginRight"), all), Dim (Attr (e, "layout_marginBottom"), all));
			}
			if (lp is LinearLayout.LayoutParams ll && float.TryParse (Attr (e, "layout_weight"), NumberStyles.Float, CultureInfo.InvariantCulture, out float w))
				ll.Weight = w;
			return lp;
		}

		/// <summary>
		/// Only the attributes below are read; style, theme and all other attributes are ignored,
		/// unlike Android.
		/// </summary>
		static void Apply (View v, XElement e)
		{
			string s;
			int id = IdOf (Attr (e, "id"));
			if (id != 0) v.Id = id;
			if ((s = Attr (e, "visibility")) != null)
				v.Visibility = s == "gone" ? ViewStates.Gone : s == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
			if ((s = Attr (e, "background")) != null) v.Background = DrawableOf (s);
			int pad = Dim (Attr (e, "padding"), 0);
			v.SetPadding (Dim (Attr (e, "paddingLeft"), pad), Dim (Attr (e, "paddingTop"), pad), Dim (Attr (e, "paddingRight"), pad), Dim (Attr (e, "paddingBottom"), pad));
			if (Attr (e, "clickable") == "true") v.Clickable = true;
			if (v is TextView tv) {
				if ((s = Attr (e, "text")) != null) tv.Text = Text (s);
				if ((s = Attr (e, "hint")) != null) tv.Hint = Text (s);
				if ((s = Attr (e, "textSize")) != null) tv.textSizePx = Dim (s, (int)tv.textSizePx);
				// Only literal # colors are applied; a @color reference is ignored here, where
				// Android resolves it.
				if ((s = Attr (e, "textColor")) != null && s.StartsWith ("#")) tv.SetTextColor (Color.ParseColor (s));
			}
			if (v is ImageView iv && (s = Attr (e, "src")) != null) iv.SetImageDrawable (DrawableOf (s));
			if (v is LinearLayout lin) lin.Orientation = Attr (e, "orientation") == "vertical" ? Orientation.Vertical : Orientation.Horizontal;
			if (v is GridView gv && int.TryParse (Attr (e, "numColumns"), out int cols)) gv.NumColumns = cols;
		}
	}

	public interface IMenu : IJavaObject
	{
		IMenuItem FindItem (int id);
	}

	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		bool IsVisible { get; }
		bool CollapseActionView ();
		bool ExpandActionView ();
		IMenuItem SetIcon (Drawable icon);
		IMenuItem SetVisible (bool visible);
	}

	// The options menu the activity builds (Activity.OnCreateOptionsMenu) and the device prints and acts on.
	internal class MenuBuilder : Java.Lang.Object, IMenu
	{
		public readonly List<MenuItemImpl> Items = new List<MenuItemImpl> ();
		public IMenuItem FindItem (int id) => Items.FirstOrDefault (i => i.Id == id);
		public MenuItemImpl Add (int id, string title) { var i = new MenuItemImpl { Id = id, Title = title }; Items.Add (i); return i; }
	}

	internal class MenuItemImpl : Java.Lang.Object, IMenuItem
	{
		public int Id;
		public string Title;
		public string ShowAsAction;
		public Drawable Icon;
		public bool Visible = true;
		public View ActionView;
		public bool Expanded;
		public MenuItemCompat.IOnActionExpandListener ExpandListener;

		public int ItemId => Id;
		public bool IsVisible => Visible;
		public IMenuItem SetIcon (Drawable icon) { Icon = icon; return this; }
		public IMenuItem SetVisible (bool visible) { Visible = visible; return this; }

		public bool ExpandActionView ()
		{
			// Any item with an action view expands here; Android also needs collapseActionView in
			// the item's showAsAction.
			if (ActionView == null || Expanded) return false;
			if (ExpandListener != null && !ExpandListener.OnMenuItemActionExpand (this)) return false;
			Expanded = true;
			(ActionView as Android.Support.V7.Widget.SearchView)?.OnActionViewExpanded ();
			return true;
		}

		public bool CollapseActionView ()
		{
			if (!Expanded) return false;
			if (ExpandListener != null && !ExpandListener.OnMenuItemActionCollapse (this)) return false;
			Expanded = false;
			(ActionView as Android.Support.V7.Widget.SearchView)?.OnActionViewCollapsed ();
			return true;
		}
	}

	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;
		public MenuInflater (Context context) { this.context = context; }

		public void Inflate (int menuRes, IMenu menu)
		{
			var mb = (MenuBuilder)menu;
			// Items of nested submenus join the top menu as flat items; Android builds a submenu
			// for them.
			foreach (var e in LayoutInflater.Load (menuRes).Descendants ().Where (x => x.Name.LocalName == "item")) {
				var item = mb.Add (LayoutInflater.IdOf (LayoutInflater.Attr (e, "id")), LayoutInflater.Text (LayoutInflater.Attr (e, "title")));
				item.Icon = LayoutInflater.DrawableOf (LayoutInflater.Attr (e, "icon"));
				item.Visible = LayoutInflater.Attr (e, "visible") != "false";
				item.ShowAsAction = LayoutInflater.Attr (e, "showAsAction");
				string cls = LayoutInflater.Attr (e, "actionViewClass");
				if (cls != null) item.ActionView = (View)LayoutInflater.New (LayoutInflater.ResolveClass (cls), context, null);
			}
		}
	}
}
