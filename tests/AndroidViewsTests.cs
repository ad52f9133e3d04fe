using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Host;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using Xunit;

// The view part of the host stand-in (stubs/Android Views, Widget, Support): layout pass, touch dispatch by hit test,
// list positions with headers, the pager asking its adapter for neighbours.
public class AndroidViewsTests
{
	static MotionEvent Ev (MotionEventActions a, float x, float y) => MotionEvent.Obtain (0, 0, a, x, y, MetaKeyStates.None);
	static void Tap (View root, float x, float y) { root.DispatchTouchEvent (Ev (MotionEventActions.Down, x, y)); root.DispatchTouchEvent (Ev (MotionEventActions.Up, x, y)); }

	[Fact]
	public void LinearLayoutStacksChildrenAndSharesWhatIsLeftByWeight ()
	{
		var root = new LinearLayout (null) { Orientation = Orientation.Vertical, LayoutParameters = new ViewGroup.LayoutParams (-1, -1) };
		var top = new View (null);
		var fill = new View (null);
		var bottom = new View (null);
		root.AddView (top, new LinearLayout.LayoutParams (-1, 300));
		root.AddView (fill, new LinearLayout.LayoutParams (-1, 0, 1));
		var lp = new LinearLayout.LayoutParams (200, 100);
		lp.SetMargins (10, 20, 0, 0);
		root.AddView (bottom, lp);
		ViewDump.Layout (root, ViewDump.ScreenWidth, ViewDump.ScreenHeight);

		Assert.Equal (new [] { 0, 300, 1820 }, new [] { top.Top, fill.Top, bottom.Top });
		Assert.Equal (1920 - 300 - 120, fill.Height);
		Assert.Equal (1080, fill.Width);
		var loc = new int [2];
		bottom.GetLocationOnScreen (loc);
		Assert.Equal (new [] { 10, 1820 }, loc);
	}

	class Recorder : FrameLayout
	{
		public readonly List<string> Log = new List<string> ();
		public bool Steal;
		public Recorder () : base (null) { }
		public override bool OnInterceptTouchEvent (MotionEvent ev) { Log.Add ("intercept " + ev.Action); return Steal && ev.Action == MotionEventActions.Move; }
		public override bool OnTouchEvent (MotionEvent e) { Log.Add ("touch " + e.Action); return true; }
	}

	[Fact]
	public void TouchGoesToTheTopmostChildUnderTheFingerUntilTheParentIntercepts ()
	{
		var root = new Recorder ();
		var under = new Button (null);
		var over = new Button (null);
		var clicks = new List<string> ();
		under.Click += (s, e) => clicks.Add ("under");
		over.Click += (s, e) => clicks.Add ("over");
		root.AddView (under, new FrameLayout.LayoutParams (600, 600));
		root.AddView (over, new FrameLayout.LayoutParams (300, 300));
		ViewDump.Layout (root, 1080, 1920);

		Tap (root, 100, 100);
		Tap (root, 500, 500);
		Tap (root, 900, 900);
		Assert.Equal (new [] { "over", "under" }, clicks);
		Assert.Equal (new [] { "intercept Down", "intercept Up", "intercept Down", "intercept Up", "intercept Down", "touch Down", "touch Up" }, root.Log);

		// A parent taking the gesture over cancels the child's press: no click.
		root.Log.Clear ();
		root.Steal = true;
		root.DispatchTouchEvent (Ev (MotionEventActions.Down, 100, 100));
		root.DispatchTouchEvent (Ev (MotionEventActions.Move, 150, 100));
		root.DispatchTouchEvent (Ev (MotionEventActions.Up, 150, 100));
		Assert.Equal (2, clicks.Count);
		Assert.Equal (new [] { "intercept Down", "intercept Move", "touch Up" }, root.Log);
	}

	class Rows : BaseAdapter<string>
	{
		public readonly List<string> Items = new List<string> { "a", "b", "c" };
		public int Made;
		public override string this [int position] => Items [position];
		public override int Count => Items.Count;
		public override long GetItemId (int position) => 100 + position;
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var tv = convertView as TextView ?? new TextView (null);
			if (convertView == null) Made++;
			tv.Text = Items [position];
			tv.LayoutParameters = new AbsListView.LayoutParams (-1, 150);
			return tv;
		}
	}

	[Fact]
	public void ListViewCountsHeadersInItemPositionsAndReusesRows ()
	{
		var list = new ListView (null) { LayoutParameters = new ViewGroup.LayoutParams (-1, -1) };
		var header = new TextView (null) { Text = "header", LayoutParameters = new AbsListView.LayoutParams (-1, 200) };
		list.AddHeaderView (header);
		var rows = new Rows ();
		list.Adapter = rows;
		var clicks = new List<string> ();
		list.ItemClick += (s, e) => clicks.Add (e.Position + ":" + e.Id);
		ViewDump.Layout (list, 1080, 1920);

		Assert.Equal (new [] { "header", "a", "b", "c" }, Enumerable.Range (0, list.ChildCount).Select (i => ((TextView)list.GetChildAt (i)).Text));
		Tap (list, 10, 250);
		Tap (list, 10, 100);
		ViewDump.ClickItem (list, 3);
		Assert.Equal (new [] { "1:100", "0:-1", "3:102" }, clicks);

		rows.Items.Add ("d");
		rows.NotifyDataSetChanged ();
		ViewDump.Layout (list, 1080, 1920);
		Assert.Equal (5, list.ChildCount);
		Assert.Equal (4, rows.Made);
		Assert.Equal ("d", ((TextView)list.GetChildAt (4)).Text);
	}

	class Pages : PagerAdapter
	{
		public readonly List<string> Log = new List<string> ();
		public override int Count => 10;
		public override bool IsViewFromObject (View view, Java.Lang.Object o) => view == o;
		public override Java.Lang.Object InstantiateItem (ViewGroup container, int position)
		{
			Log.Add ("+" + position);
			var v = new TextView (null) { Text = "page " + position };
			container.AddView (v);
			return v;
		}
		public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object o) { Log.Add ("-" + position); container.RemoveView ((View)o); }
		public override void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object o) => Log.Add ("*" + position);
	}

	[Fact]
	public void ViewPagerKeepsTheCurrentPageAndItsNeighboursAndTurnsOnADrag ()
	{
		var pager = new ViewPager (null) { LayoutParameters = new ViewGroup.LayoutParams (-1, 600) };
		var pages = new Pages ();
		pager.Adapter = pages;
		pager.SetCurrentItem (2, true);
		Assert.Equal (new [] { "+0", "+1", "*0", "-0", "+2", "+3", "*2" }, pages.Log);

		ViewDump.Layout (pager, 1080, 1920);
		pages.Log.Clear ();
		pager.DispatchTouchEvent (Ev (MotionEventActions.Down, 800, 300));
		for (int x = 700; x >= 300; x -= 100) pager.DispatchTouchEvent (Ev (MotionEventActions.Move, x, 300));
		pager.DispatchTouchEvent (Ev (MotionEventActions.Up, 300, 300));
		Assert.Equal (3, pager.CurrentItem);
		Assert.Equal (new [] { "-1", "+4", "*3" }, pages.Log);

		var sb = new System.Text.StringBuilder ();
		ViewDump.Layout (pager, 1080, 1920);
		ViewDump.Dump (pager, sb, 0);
		Assert.Contains ("page 3", sb.ToString ());
		Assert.DoesNotContain ("page 2", sb.ToString ());
	}

	static class R
	{
		public static class Layout { public const int main = 0x7f030001, row = 0x7f030002; }
		public static class Id { public const int title = 0x7f080001, pager = 0x7f080002, row = 0x7f080003, cell = 0x7f080004; }
		public static class String { public const int hello = 0x7f050001; }
	}

	[Fact]
	public void InflaterMapsTagsToStandInAppAndRegisteredClassesWithIdsAndLayoutParams ()
	{
		string dir = Path.Combine (Path.GetTempPath (), "views-" + System.Guid.NewGuid ().ToString ("N"));
		void Write (string f, string xml) { Directory.CreateDirectory (Path.GetDirectoryName (Path.Combine (dir, f))); File.WriteAllText (Path.Combine (dir, f), xml); }
		const string ns = "xmlns:android=\"http://schemas.android.com/apk/res/android\"";
		Write ("Resources/values/strings.xml", "<resources><string name=\"hello\">Ciao</string></resources>");
		Write ("Resources/layout/main.xml", $@"<LinearLayout {ns} android:orientation=""vertical"" android:layout_width=""match_parent"" android:layout_height=""match_parent"">
			<TextView android:id=""@+id/title"" android:text=""@string/hello"" android:layout_width=""match_parent"" android:layout_height=""100dp"" />
			<android.support.v4.view.ViewPager android:id=""@+id/pager"" android:layout_width=""match_parent"" android:layout_height=""0dp"" android:layout_weight=""1"" />
			<include android:id=""@+id/row"" layout=""@layout/row"" /></LinearLayout>");
		Write ("Resources/layout/row.xml", $@"<FrameLayout {ns} android:layout_width=""match_parent"" android:layout_height=""50px"" android:visibility=""invisible"">
			<ViewsTestCell android:id=""@+id/cell"" android:layout_width=""10px"" android:layout_height=""10px"" /></FrameLayout>");
		ResourceTable.Use (typeof (R), dir);
		try {
			var root = LayoutInflater.From (null).Inflate (R.Layout.main, null);
			ViewDump.Layout (root, 1080, 1920);

			Assert.Equal ("Ciao", root.FindViewById<TextView> (R.Id.title).Text);
			var pager = root.FindViewById<ViewPager> (R.Id.pager);
			Assert.Equal (new [] { 300, 1920 - 350 }, new [] { pager.Top, pager.Height });
			var cell = root.FindViewById<ViewsTestCell> (R.Id.cell);
			var row = (FrameLayout)cell.Parent;
			Assert.Equal (new [] { R.Id.row, 1870, 10 }, new [] { row.Id, row.Top, cell.Width });
			Assert.Equal (ViewStates.Invisible, row.Visibility);
		} finally {
			ResourceTable.Use (null, null);
			Directory.Delete (dir, true);
		}
	}
}

public class ViewsTestCell : View
{
	public ViewsTestCell (Android.Content.Context c, Android.Util.IAttributeSet a) : base (c) { }
}
