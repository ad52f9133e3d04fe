// Stand-in for Android.Support.V4.View (ViewPager, PagerAdapter, MenuItemCompat): the pager asks its adapter for the
// current page and its neighbours (destroying the others), lays them side by side with the current one on screen, and
// turns pages on a horizontal drag; MenuItemCompat reaches the menu item's action view and expand listener.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	public abstract class PagerAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }
		public abstract bool IsViewFromObject (Android.Views.View view, Java.Lang.Object objectValue);
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => throw new NotSupportedException ("Required method instantiateItem was not overridden");
		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object objectValue) => throw new NotSupportedException ("Required method destroyItem was not overridden");
		public virtual void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object objectValue) { }
		public virtual void StartUpdate (ViewGroup container) { }
		public virtual void FinishUpdate (ViewGroup container) { }
	}

	[Register ("android/support/v4/view/ViewPager")]
	public class ViewPager : ViewGroup
	{
		public const int ScrollStateIdle = 0, ScrollStateDragging = 1, ScrollStateSettling = 2;

		// Implemented by the app, never registered (HomeActivity_v9).
		public interface IOnPageChangeListener : IJavaObject
		{
			void OnPageScrollStateChanged (int state);
			void OnPageScrolled (int position, float positionOffset, int positionOffsetPixels);
			void OnPageSelected (int position);
		}

		public ViewPager (Context context) : base (context) { }
		public ViewPager (Context context, IAttributeSet attrs) : base (context, attrs) { }

		PagerAdapter adapter;
		int current;
		// The pages the adapter made: position -> its object.
		internal readonly SortedDictionary<int, Java.Lang.Object> items = new SortedDictionary<int, Java.Lang.Object> ();

		public PagerAdapter Adapter {
			get => adapter;
			set {
				if (adapter != null) {
					adapter.StartUpdate (this);
					foreach (var it in items) adapter.DestroyItem (this, it.Key, it.Value);
					adapter.FinishUpdate (this);
					items.Clear ();
				}
				adapter = value;
				current = 0;
				Populate ();
			}
		}

		public int CurrentItem { get => current; set => SetCurrentItem (value, false); }

		/// <summary>
		/// smoothScroll is ignored and the page changes at once, and no IOnPageChangeListener is
		/// ever called, unlike Android's ViewPager, which animates the move and reports
		/// OnPageSelected and scroll states.
		/// </summary>
		public void SetCurrentItem (int item, bool smoothScroll)
		{
			if (adapter == null || adapter.Count <= 0) return;
			item = Math.Max (0, Math.Min (item, adapter.Count - 1));
			if (item == current && items.Count > 0) return;
			current = item;
			Populate ();
		}

		void Populate ()
		{
			if (adapter == null) return;
			int n = adapter.Count;
			adapter.StartUpdate (this);
			foreach (var it in items.Where (i => Math.Abs (i.Key - current) > 1 || i.Key >= n).ToList ()) {
				items.Remove (it.Key);
				adapter.DestroyItem (this, it.Key, it.Value);
			}
			for (int p = Math.Max (0, current - 1); p <= Math.Min (n - 1, current + 1); p++)
				if (!items.ContainsKey (p)) items [p] = adapter.InstantiateItem (this, p);
			if (items.TryGetValue (current, out var cur)) adapter.SetPrimaryItem (this, current, cur);
			adapter.FinishUpdate (this);
		}

		int PositionOf (Android.Views.View child)
		{
			foreach (var it in items)
				if (adapter.IsViewFromObject (child, it.Value)) return it.Key;
			return int.MinValue;
		}

		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = MeasureSpec.GetSize (widthMeasureSpec), h = MeasureSpec.GetSize (heightMeasureSpec);
			SetMeasuredDimension (w, h);
			foreach (var c in children)
				c.Measure (MeasureSpec.MakeMeasureSpec (w - PaddingLeft - PaddingRight, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec (h - PaddingTop - PaddingBottom, MeasureSpecMode.Exactly));
		}

		// Page p sits (p - current) widths to the right of the pager's left edge.
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			foreach (var c in children) {
				int p = PositionOf (c);
				int x = PaddingLeft + (p == int.MinValue ? 0 : (p - current) * (r - l));
				c.Layout (x, PaddingTop, x + c.MeasuredWidth, PaddingTop + c.MeasuredHeight);
			}
		}

		float downX, downY;
		bool dragging;

		public override bool OnInterceptTouchEvent (MotionEvent ev)
		{
			if (ev.Action == MotionEventActions.Down) { downX = ev.GetX (); downY = ev.GetY (); dragging = false; return false; }
			if (ev.Action == MotionEventActions.Move && !dragging) {
				float dx = Math.Abs (ev.GetX () - downX), dy = Math.Abs (ev.GetY () - downY);
				dragging = dx > 8 * Host.ViewDump.Density && dx > dy;
			}
			return dragging;
		}

		public override bool OnTouchEvent (MotionEvent ev)
		{
			if (adapter == null || adapter.Count == 0) return false;
			switch (ev.Action) {
			case MotionEventActions.Down: downX = ev.GetX (); downY = ev.GetY (); break;
			case MotionEventActions.Move:
				// A move only marks the drag; pages don't follow the finger here, whereas Android
				// scrolls them along with it.
				dragging |= Math.Abs (ev.GetX () - downX) > 8 * Host.ViewDump.Density;
				break;
			case MotionEventActions.Up:
			case MotionEventActions.Cancel:
				if (dragging) {
					float dx = ev.GetX () - downX;
					dragging = false;
					// Only a drag longer than a quarter of the width turns the page, one step
					// against the drag; fling speed plays no part here, unlike Android, where a
					// fast short fling also turns it.
					if (ev.Action == MotionEventActions.Up && Math.Abs (dx) > Width / 4) SetCurrentItem (current + (dx < 0 ? 1 : -1), true);
				}
				break;
			}
			return true;
		}
	}

	public class MenuItemCompat : Java.Lang.Object
	{
		public interface IOnActionExpandListener : IJavaObject
		{
			bool OnMenuItemActionCollapse (IMenuItem item);
			bool OnMenuItemActionExpand (IMenuItem item);
		}

		public static Android.Views.View GetActionView (IMenuItem item) => (item as MenuItemImpl)?.ActionView;

		public static IMenuItem SetOnActionExpandListener (IMenuItem item, IOnActionExpandListener listener)
		{
			((MenuItemImpl)item).ExpandListener = listener;
			return item;
		}
	}
}
