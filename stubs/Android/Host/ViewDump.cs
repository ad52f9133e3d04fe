// Not part of the Android API: what the device (stubs/Device) and the tests use to lay out, print and drive view trees of the
// stand-in (screen 1080x1920, density 3).
using System;
using System.Linq;
using System.Text;
using Android.Graphics;
using Android.Support.V4.View;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Android.Host
{
	public static class ViewDump
	{
		public const int ScreenWidth = 1080, ScreenHeight = 1920, Density = 3;

		// The layout pass: measures the tree for a w x h window and places every view.
		public static void Layout (View root, int w, int h)
		{
			var lp = root.LayoutParameters;
			int ws = lp != null && lp.Width >= 0 ? lp.Width : w, hs = lp != null && lp.Height >= 0 ? lp.Height : h;
			root.Measure (View.MeasureSpec.MakeMeasureSpec (ws, lp?.Width == -2 ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly),
				View.MeasureSpec.MakeMeasureSpec (hs, lp?.Height == -2 ? MeasureSpecMode.AtMost : MeasureSpecMode.Exactly));
			root.Layout (0, 0, root.MeasuredWidth, root.MeasuredHeight);
			// Lists and pagers add their rows and pages during layout; a second pass places those too.
			root.Measure (View.MeasureSpec.MakeMeasureSpec (root.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec (root.Height, MeasureSpecMode.Exactly));
			root.Layout (0, 0, root.MeasuredWidth, root.MeasuredHeight);
		}

		// Visible views that have an id, text or image, one a line, indented by depth; list rows under their list. A hidden
		// view with an id is named with its visibility, without its children. Views laid out off screen (pages beside the
		// current one, a collapsed panel's lower part) are left out; a ScrollView's content is shown whole.
		public static void Dump (View root, StringBuilder sb, int indent) { Dump (root, sb, indent, new Rect (0, 0, ScreenWidth, ScreenHeight)); }

		static void Dump (View v, StringBuilder sb, int indent, Rect clip)
		{
			if (v == null) return;
			var at = new int [2];
			v.GetLocationOnScreen (at);
			bool laidOut = v.Width > 0 || v.Height > 0;
			if (clip != null && laidOut && (at [0] >= clip.Right || at [1] >= clip.Bottom || at [0] + Math.Max (1, v.Width) <= clip.Left || at [1] + Math.Max (1, v.Height) <= clip.Top)) return;
			if (v.Visibility != ViewStates.Visible) {
				string n = v.Id > 0 ? ResourceTable.Name (v.Id) : null;
				if (n != null) sb.Append (' ', indent * 2).Append ('#').Append (n).Append (' ').Append (v.GetType ().Name).Append (" (").Append (v.Visibility.ToString ().ToLowerInvariant ()).AppendLine (")");
				return;
			}
			string line = Describe (v);
			if (line != null) { sb.Append (' ', indent * 2).AppendLine (line); indent++; }
			if (v is ScrollView) clip = null;
			else if (clip != null && laidOut)
				clip = new Rect (Math.Max (clip.Left, at [0]), Math.Max (clip.Top, at [1]), Math.Min (clip.Right, at [0] + v.Width), Math.Min (clip.Bottom, at [1] + v.Height));
			if (v is ViewGroup g)
				foreach (var c in g.children.ToArray ()) Dump (c, sb, indent, clip);
		}

		static string Describe (View v)
		{
			var sb = new StringBuilder ();
			string name = v.Id > 0 ? ResourceTable.Name (v.Id) : null;
			if (name != null) sb.Append ('#').Append (name).Append (' ');
			sb.Append (v.GetType ().Name);
			switch (v) {
			case TextView t:
				if (t.Text.Length > 0) sb.Append (" \"").Append (Short (t.Text)).Append ('"');
				else if (!string.IsNullOrEmpty (t.Hint)) sb.Append (" hint=\"").Append (Short (t.Hint)).Append ('"');
				break;
			case ImageView i:
				if (i.Source != null) sb.Append (" image=").Append (i.Source);
				else if (i.Background is Android.Graphics.Drawables.BitmapDrawable bg) sb.Append (" background=").Append (bg.Name);
				break;
			case WebView w:
				sb.Append (w.Data != null ? " data=\"" + Short (w.Data) + "\"" : w.Url != null ? " url=" + w.Url : "");
				break;
			case AbsListView l:
				sb.Append (" rows=").Append (l.TotalCount);
				break;
			case ViewPager p:
				sb.Append (" page=").Append (p.CurrentItem).Append ('/').Append (p.Adapter?.Count ?? 0);
				break;
			}
			if (v.parent is AbsListView list) sb.Insert (0, "[" + list.rows.FirstOrDefault (r => r.Value == v).Key + "] ");
			else if (name == null && !(v is TextView t2 && t2.Text.Length > 0) && !(v is ImageView i2 && i2.Source != null)) return null;
			return sb.ToString ();
		}

		static string Short (string s)
		{
			s = s.Replace ("\r", "").Replace ("\n", " ");
			return s.Length > 80 ? s.Substring (0, 77) + "..." : s;
		}

		// A tap on a link in the page the WebView shows.
		public static void FollowLink (WebView view, string url) { view.Follow (url); }

		// A tap on row or cell `position` (Android's position, headers counted) of a list or grid: ItemClick as on Android.
		public static bool ClickItem (AbsListView list, int position) => list.PerformItemClick (list.RowView (position), position, list.ItemIdAt (position));
	}
}
