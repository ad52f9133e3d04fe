// Stand-in for Mono.Android's adapters and AdapterViews (Android.Widget): ListView (header and footer views) and GridView
// ask their adapter for the rows the screen shows (convertView recycling by item view type), and raise ItemClick with
// Android's positions (headers counted) from a tap on a row or from PerformItemClick.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum ScrollState { Idle = 0, TouchScroll = 1, Fling = 2 }

	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		bool HasStableIds { get; }
		bool IsEmpty { get; }
		int ViewTypeCount { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		void RegisterDataSetObserver (DataSetObserver observer);
		void UnregisterDataSetObserver (DataSetObserver observer);
	}

	public interface IListAdapter : IAdapter
	{
		bool AreAllItemsEnabled ();
		bool IsEnabled (int position);
	}

	public interface ISpinnerAdapter : IAdapter
	{
		View GetDropDownView (int position, View convertView, ViewGroup parent);
	}

	public abstract class Filter : Java.Lang.Object { }

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
	{
		readonly List<DataSetObserver> observers = new List<DataSetObserver> ();
		public BaseAdapter () { }
		public abstract int Count { get; }
		public virtual bool HasStableIds => false;
		public virtual bool IsEmpty => Count == 0;
		public virtual int ViewTypeCount => 1;
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public virtual int GetItemViewType (int position) => 0;
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual View GetDropDownView (int position, View convertView, ViewGroup parent) => GetView (position, convertView, parent);
		public virtual bool AreAllItemsEnabled () => true;
		public virtual bool IsEnabled (int position) => true;
		public virtual void RegisterDataSetObserver (DataSetObserver observer) { lock (observers) observers.Add (observer); }
		public virtual void UnregisterDataSetObserver (DataSetObserver observer) { lock (observers) observers.Remove (observer); }
		public virtual void NotifyDataSetChanged ()
		{
			DataSetObserver [] all;
			lock (observers) all = observers.ToArray ();
			foreach (var o in all) o.OnChanged ();
		}
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this [int position] { get; }
		public override Java.Lang.Object GetItem (int position)
		{
			object o = this [position];
			return o as Java.Lang.Object ?? (o == null ? null : new Java.Lang.String (o.ToString ()));
		}
	}

	public class ArrayAdapter : BaseAdapter
	{
		readonly Context context;
		readonly int resource;
		internal readonly List<object> items;

		public ArrayAdapter (Context context, int textViewResourceId, System.Collections.IEnumerable objects)
		{
			this.context = context;
			resource = textViewResourceId;
			items = objects.Cast<object> ().ToList ();
		}

		public Context Context => context;
		public override int Count => items.Count;
		public override Java.Lang.Object GetItem (int position) => items [position] as Java.Lang.Object ?? new Java.Lang.String (items [position]?.ToString ());
		public override long GetItemId (int position) => position;

		// The row layout (android.R.layout.simple_list_item_1 is a TextView with id text1) with the item's text.
		public override View GetView (int position, View convertView, ViewGroup parent)
		{
			var v = convertView ?? (resource == Android.Resource.Layout.SimpleListItem1 ? new TextView (context) { Id = Android.Resource.Id.Text1 } : LayoutInflater.From (context).Inflate (resource, parent, false));
			// A row that is not itself a TextView is searched for id text1 here; Android's
			// ArrayAdapter with no field id requires the row to be a TextView and throws
			// otherwise.
			var tv = v as TextView ?? v.FindViewById<TextView> (Android.Resource.Id.Text1);
			tv.Text = items [position]?.ToString ();
			return v;
		}
	}

	public class ArrayAdapter<T> : ArrayAdapter
	{
		public ArrayAdapter (Context context, int textViewResourceId, T [] objects) : base (context, textViewResourceId, objects) { }
		public ArrayAdapter (Context context, int textViewResourceId, IList<T> objects) : base (context, textViewResourceId, objects) { }
	}

	public abstract class AdapterView : ViewGroup
	{
		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }
			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;
		public int FirstVisiblePosition { get; internal set; }

		public bool PerformItemClick (View view, int position, long id)
		{
			if (ItemClick == null) return false;
			ItemClick (this, new ItemClickEventArgs (this, view, position, id));
			return true;
		}
	}

	public abstract class AdapterView<T> : AdapterView where T : class, IAdapter
	{
		protected AdapterView (Context context) : base (context) { }
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public abstract T Adapter { get; set; }
	}

	public abstract class AbsListView : AdapterView<IListAdapter>
	{
		public interface IOnScrollListener : IJavaObject
		{
			void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount);
			void OnScrollStateChanged (AbsListView view, ScrollState scrollState);
		}

		public new class LayoutParams : ViewGroup.LayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}

		sealed class Observer : DataSetObserver
		{
			readonly AbsListView list;
			public Observer (AbsListView list) { this.list = list; }
			public override void OnChanged () { list.dirty = true; }
		}

		protected AbsListView (Context context) : base (context) { observer = new Observer (this); }
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) { observer = new Observer (this); }

		readonly Observer observer;
		IListAdapter adapter;
		IOnScrollListener scrollListener;
		internal bool dirty;
		// The rows on screen (position, view) and the adapter's old rows kept for reuse, by view type.
		internal readonly List<KeyValuePair<int, View>> rows = new List<KeyValuePair<int, View>> ();
		readonly Dictionary<int, Stack<View>> scrap = new Dictionary<int, Stack<View>> ();

		public override IListAdapter Adapter {
			get => adapter;
			set {
				adapter?.UnregisterDataSetObserver (observer);
				adapter = value;
				adapter?.RegisterDataSetObserver (observer);
				scrap.Clear ();
				FirstVisiblePosition = 0;
				dirty = true;
			}
		}
		public Drawable Selector { get; set; }
		public void SetOnScrollListener (IOnScrollListener l) { scrollListener = l; }
		/// <summary>
		/// Jumps at once and ignores offset, with no animation or scroll-state callbacks, unlike
		/// Android, which scrolls smoothly to put the item offset pixels below the top.
		/// </summary>
		public void SmoothScrollToPositionFromTop (int position, int offset) { FirstVisiblePosition = Math.Max (0, Math.Min (position, Math.Max (0, TotalCount - 1))); dirty = true; }

		internal virtual int HeadersCount => 0;
		internal virtual int TotalCount => adapter?.Count ?? 0;
		internal virtual View FixedRow (int position) => null;
		internal virtual int Columns => 1;
		internal virtual int Spacing => 0;
		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (-1, -2);

		internal long ItemIdAt (int position)
		{
			int k = position - HeadersCount;
			return FixedRow (position) != null || adapter == null || k >= adapter.Count ? -1 : adapter.GetItemId (k);
		}

		View MakeRow (int position)
		{
			var f = FixedRow (position);
			if (f != null) { f.itemViewType = -1; return f; }
			int k = position - HeadersCount, type = adapter.GetItemViewType (k);
			View convert = scrap.TryGetValue (type, out var s) && s.Count > 0 ? s.Pop () : null;
			var v = adapter.GetView (k, convert, this);
			v.itemViewType = type;
			return v;
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// With an unspecified height Android's ListView measures one row plus padding; here
			// the height is the sum of the rows from the last layout, which is zero before the
			// first layout.
			int h = MeasureSpec.GetMode (heightMeasureSpec) == MeasureSpecMode.Unspecified ? rows.Sum (r => r.Value.MeasuredHeight) : MeasureSpec.GetSize (heightMeasureSpec);
			SetMeasuredDimension (ResolveSize (MeasureSpec.GetSize (widthMeasureSpec), widthMeasureSpec), h);
		}

		// Rows are asked from the adapter when it or its data changed (or the list grew); otherwise laid out again.
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			int bottom = Height - PaddingBottom;
			bool rebuild = dirty || (rows.Count < TotalCount - FirstVisiblePosition && (rows.Count == 0 || rows [rows.Count - 1].Value.Bottom < bottom));
			dirty = false;
			if (rebuild) {
				foreach (var row in rows)
					if (row.Value.itemViewType >= 0) {
						int type = row.Value.itemViewType;
						if (!scrap.TryGetValue (type, out var s)) scrap [type] = s = new Stack<View> ();
						s.Push (row.Value);
					}
				rows.Clear ();
				RemoveAllViews ();
			}
			int cols = Math.Max (1, Columns), w = Width - PaddingLeft - PaddingRight, cw = w / cols, y = PaddingTop, i = 0;
			for (int pos = FirstVisiblePosition; pos < TotalCount; y += Spacing) {
				if (y >= bottom && !(Height == 0 && rows.Count == 0)) break;
				int rh = 0;
				for (int c = 0; c < cols && pos < TotalCount; c++, pos++, i++) {
					View v;
					if (rebuild) {
						v = MakeRow (pos);
						if (v.parent != null) ((ViewGroup)v.parent).RemoveView (v);
						AddView (v, v.LayoutParameters as LayoutParams);
						rows.Add (new KeyValuePair<int, View> (pos, v));
					} else if (i < rows.Count) v = rows [i].Value;
					else { pos = TotalCount; break; }
					var lp = v.LayoutParameters;
					v.Measure (MeasureSpec.MakeMeasureSpec (cw, MeasureSpecMode.Exactly),
						lp != null && lp.Height >= 0 ? MeasureSpec.MakeMeasureSpec (lp.Height, MeasureSpecMode.Exactly) : MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified));
					v.Layout (PaddingLeft + c * cw, y, PaddingLeft + (c + 1) * cw, y + v.MeasuredHeight);
					rh = Math.Max (rh, v.MeasuredHeight);
				}
				y += rh;
			}
			scrollListener?.OnScroll (this, FirstVisiblePosition, rows.Count, TotalCount);
		}

		int PositionAt (float x, float y)
		{
			foreach (var r in rows)
				if (x >= r.Value.Left && x < r.Value.Right && y >= r.Value.Top && y < r.Value.Bottom) return r.Key;
			return -1;
		}

		int motionPosition = -1;
		/// <summary>
		/// A drag never scrolls the list here, and IsEnabled is not checked, so a disabled row
		/// still raises ItemClick; on Android a move past the touch slop scrolls instead of
		/// tapping, and disabled rows give no click.
		/// </summary>
		public override bool OnTouchEvent (MotionEvent e)
		{
			switch (e.Action) {
			case MotionEventActions.Down: motionPosition = PositionAt (e.GetX (), e.GetY ()); break;
			case MotionEventActions.Up:
				int p = PositionAt (e.GetX (), e.GetY ());
				if (p >= 0 && p == motionPosition) PerformItemClick (RowView (p), p, ItemIdAt (p));
				motionPosition = -1;
				break;
			case MotionEventActions.Cancel: motionPosition = -1; break;
			}
			return true;
		}

		internal View RowView (int position) => rows.FirstOrDefault (r => r.Key == position).Value;
	}

	public class ListView : AbsListView
	{
		readonly List<View> headers = new List<View> (), footers = new List<View> ();
		public ListView (Context context) : base (context) { }
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }
		/// <summary>
		/// Headers and footers live beside the adapter here, so Adapter still returns the app's own
		/// adapter; Android wraps it in a HeaderViewListAdapter once headers or footers exist.
		/// </summary>
		public void AddHeaderView (View v) { headers.Add (v); dirty = true; }
		public void AddFooterView (View v) { footers.Add (v); dirty = true; }

		internal override int HeadersCount => headers.Count;
		internal override int TotalCount => headers.Count + base.TotalCount + footers.Count;
		internal override int Spacing => DividerHeight;
		internal override View FixedRow (int position) =>
			position < headers.Count ? headers [position] : position >= TotalCount - footers.Count ? footers [position - (TotalCount - footers.Count)] : null;
	}

	public class GridView : AbsListView
	{
		public GridView (Context context) : base (context) { }
		public GridView (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public int NumColumns { get; set; } = 1;
		internal override int Columns => NumColumns;
	}
}
