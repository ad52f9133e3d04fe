// Stand-in for Mono.Android's Android.Views.View, ViewGroup (+LayoutParams) and MotionEvent: a plain view tree that keeps
// what is set on it, with a simple measure/layout pass (fixed screen, see Host/ViewDump.cs) and Android's touch dispatch
// by hit test (DispatchTouchEvent -> OnInterceptTouchEvent -> child -> OnTouchEvent, click on Up).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }
	public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
	public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4 }
	[Flags] public enum MetaKeyStates { None = 0 }

	public interface IViewParent : IJavaObject
	{
		IViewParent Parent { get; }
	}

	public class View : Java.Lang.Object
	{
		public static class MeasureSpec
		{
			public static int MakeMeasureSpec (int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
			public static int GetSize (int measureSpec) => measureSpec & 0x3FFFFFFF;
			public static MeasureSpecMode GetMode (int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));
		}

		public interface IOnFocusChangeListener : IJavaObject
		{
			void OnFocusChange (View v, bool hasFocus);
		}

		public View (Context context) { Context = context; }
		public View (Context context, IAttributeSet attrs) : this (context) { }
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public Context Context { get; internal set; }
		public virtual int Id { get; set; } = -1;
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual ViewStates Visibility { get; set; }
		internal ViewGroup parent;
		internal int itemViewType;
		/// <summary>
		/// A view with no parent gives null here, the decor view included; on Android an attached
		/// window's root view reports its ViewRootImpl as its parent.
		/// </summary>
		public IViewParent Parent => parent;
		public ViewGroup.LayoutParams LayoutParameters { get; set; }
		public float Alpha { get; set; } = 1;
		public bool Clickable { get; set; }
		public Drawable Background { get; set; }
		public bool VerticalFadingEdgeEnabled { get; set; }
		public bool VerticalScrollBarEnabled { get; set; }
		public int PaddingLeft { get; private set; }
		public int PaddingTop { get; private set; }
		public int PaddingRight { get; private set; }
		public int PaddingBottom { get; private set; }

		public void SetBackgroundColor (Color color) { Background = new ColorDrawable (color); }
		public void SetBackgroundDrawable (Drawable d) { Background = d; }
		public void SetBackgroundResource (int resid) { Background = Drawable.FromResource (resid); }
		public void SetPadding (int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
		/// <summary>
		/// Does nothing in this stub; Android recomputes the drawable state and passes it to the
		/// background.
		/// </summary>
		public void RefreshDrawableState () { }
		public bool Post (Action action) => new Handler (Looper.MainLooper).Post (action);
		protected virtual void OnRestoreInstanceState (IParcelable state) { }

		/// <summary>
		/// Any negative id gives null here, while Android treats only View.NO_ID (-1) that way.
		/// </summary>
		public View FindViewById (int id) => id < 0 ? null : Find (id);
		public T FindViewById<T> (int id) where T : View => (T)FindViewById (id);
		internal virtual View Find (int id) => Id == id ? this : null;

		// Focus: only the flag; SearchView reports its changes to the listener.
		internal bool focused;
		public bool HasFocus => focused || this is ViewGroup g && g.children.Exists (c => c.HasFocus);
		public virtual void ClearFocus () { SetFocus (false); }
		/// <summary>
		/// Always sets the flag and returns true here, with no focusable check and without taking
		/// focus from another view, unlike Android.
		/// </summary>
		public bool RequestFocus () { SetFocus (true); return true; }
		internal virtual void SetFocus (bool f)
		{
			focused = f;
			if (!f && this is ViewGroup g)
				foreach (var c in g.children.ToArray ()) c.SetFocus (false);
		}

		// Geometry, set by the layout pass.
		public int Left { get; private set; }
		public int Top { get; private set; }
		public int Right { get; private set; }
		public int Bottom { get; private set; }
		public int Width => Right - Left;
		public int Height => Bottom - Top;
		public int MeasuredWidth { get; private set; }
		public int MeasuredHeight { get; private set; }

		public void Measure (int widthMeasureSpec, int heightMeasureSpec) { OnMeasure (widthMeasureSpec, heightMeasureSpec); }
		protected void SetMeasuredDimension (int measuredWidth, int measuredHeight) { MeasuredWidth = measuredWidth; MeasuredHeight = measuredHeight; }
		// A leaf is as large as its content (ContentWidth/Height) plus padding, within what the parent allows.
		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			// Android's View.onMeasure instead takes the whole spec size for both AtMost and
			// Exactly, and uses the suggested minimum only when the spec is unspecified.
			int w = ResolveSize (ContentWidth + PaddingLeft + PaddingRight, widthMeasureSpec);
			SetMeasuredDimension (w, ResolveSize (ContentHeight (w - PaddingLeft - PaddingRight) + PaddingTop + PaddingBottom, heightMeasureSpec));
		}
		internal virtual int ContentWidth => 0;
		internal virtual int ContentHeight (int width) => 0;

		public static int ResolveSize (int size, int measureSpec)
		{
			int s = MeasureSpec.GetSize (measureSpec);
			switch (MeasureSpec.GetMode (measureSpec)) {
			case MeasureSpecMode.Exactly: return s;
			case MeasureSpecMode.AtMost: return Math.Min (size, s);
			default: return size;
			}
		}

		public void Layout (int l, int t, int r, int b)
		{
			bool changed = l != Left || t != Top || r != Right || b != Bottom;
			Left = l; Top = t; Right = r; Bottom = b;
			OnLayout (changed, l, t, r, b);
		}
		protected virtual void OnLayout (bool changed, int left, int top, int right, int bottom) { }
		public void OffsetTopAndBottom (int offset) { Top += offset; Bottom += offset; }
		public void OffsetLeftAndRight (int offset) { Left += offset; Right += offset; }

		public void GetLocationOnScreen (int [] location)
		{
			int x = 0, y = 0;
			for (View v = this; v != null; v = v.parent) { x += v.Left; y += v.Top; }
			location [0] = x;
			location [1] = y;
		}

		// Click: adding a handler makes the view clickable (setOnClickListener); DefaultClick is a widget's own
		// listener (tab indicators), replaced by the app's as on Android.
		EventHandler click;
		internal Action DefaultClick;
		public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }

		public bool PerformClick ()
		{
			if (click != null) { click (this, EventArgs.Empty); return true; }
			if (DefaultClick != null) { DefaultClick (); return true; }
			return false;
		}

		public virtual bool DispatchTouchEvent (MotionEvent e) => OnTouchEvent (e);

		bool pressed;
		/// <summary>
		/// Android posts the click to the message queue and keeps a moving touch pressed within the
		/// touch slop; here the click runs during the Up dispatch, and any move off the view's
		/// bounds ends the press.
		/// </summary>
		public virtual bool OnTouchEvent (MotionEvent e)
		{
			if (!Clickable && DefaultClick == null) return false;
			switch (e.Action) {
			case MotionEventActions.Down: pressed = true; break;
			case MotionEventActions.Move: pressed &= e.GetX () >= 0 && e.GetY () >= 0 && e.GetX () < Width && e.GetY () < Height; break;
			case MotionEventActions.Up: if (pressed) PerformClick (); pressed = false; break;
			default: pressed = false; break;
			}
			return true;
		}
	}

	public abstract class ViewGroup : View, IViewParent
	{
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1, FillParent = -1, WrapContent = -2;
			public LayoutParams (int width, int height) { Width = width; Height = height; }
			public int Width { get; set; }
			public int Height { get; set; }
		}

		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) { }
			public int LeftMargin { get; set; }
			public int TopMargin { get; set; }
			public int RightMargin { get; set; }
			public int BottomMargin { get; set; }
			public void SetMargins (int left, int top, int right, int bottom) { LeftMargin = left; TopMargin = top; RightMargin = right; BottomMargin = bottom; }
		}

		internal readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context) { }
		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected ViewGroup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;
		public void AddView (View child) { AddView (child, -1, null); }
		public void AddView (View child, LayoutParams @params) { AddView (child, -1, @params); }
		public void AddView (View child, int index, LayoutParams @params)
		{
			if (child.parent != null) throw new InvalidOperationException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			// Params are kept as passed; Android replaces params that fail checkLayoutParams with
			// generateLayoutParams and also requests a layout, which this stub does not.
			child.LayoutParameters = @params ?? child.LayoutParameters ?? GenerateDefaultLayoutParams ();
			child.parent = this;
			children.Insert (index < 0 ? children.Count : index, child);
		}
		public void RemoveView (View view) { if (children.Remove (view)) view.parent = null; }
		public void RemoveAllViews () { foreach (var c in children) c.parent = null; children.Clear (); }

		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);
		// The LayoutParams class this group gives to the children inflated into it.
		internal virtual LayoutParams NewParams (int width, int height) => new MarginLayoutParams (width, height);

		internal override View Find (int id)
		{
			if (Id == id) return this;
			foreach (var c in children) {
				var v = c.Find (id);
				if (v != null) return v;
			}
			return null;
		}

		public virtual bool OnInterceptTouchEvent (MotionEvent ev) => false;

		View target;
		public override bool DispatchTouchEvent (MotionEvent ev)
		{
			var a = ev.Action;
			if (a == MotionEventActions.Down) target = null;
			bool intercepted = a == MotionEventActions.Down || target != null ? OnInterceptTouchEvent (ev) : true;
			if (a == MotionEventActions.Down && !intercepted)
				for (int i = children.Count - 1; i >= 0; i--) {
					var c = children [i];
					float x = ev.GetX (), y = ev.GetY ();
					if (c.Visibility != ViewStates.Visible || x < c.Left || x >= c.Right || y < c.Top || y >= c.Bottom) continue;
					if (c.DispatchTouchEvent (ev.Moved (-c.Left, -c.Top))) { target = c; return true; }
				}
			bool handled;
			if (target == null)
				handled = base.DispatchTouchEvent (ev);
			else if (intercepted) {
				var cancel = ev.Moved (-target.Left, -target.Top);
				cancel.Action = MotionEventActions.Cancel;
				target.DispatchTouchEvent (cancel);
				target = null;
				handled = true;
			} else
				handled = target.DispatchTouchEvent (ev.Moved (-target.Left, -target.Top));
			if (a == MotionEventActions.Up || a == MotionEventActions.Cancel) target = null;
			return handled;
		}

		// Android's rule for a child's measure spec from the parent's spec and the child's LayoutParams size.
		public static int GetChildMeasureSpec (int spec, int padding, int childDimension)
		{
			int size = Math.Max (0, MeasureSpec.GetSize (spec) - padding);
			var mode = MeasureSpec.GetMode (spec);
			if (childDimension >= 0) return MeasureSpec.MakeMeasureSpec (childDimension, MeasureSpecMode.Exactly);
			if (mode == MeasureSpecMode.Unspecified) return MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified);
			return MeasureSpec.MakeMeasureSpec (size, childDimension == LayoutParams.MatchParent ? mode : MeasureSpecMode.AtMost);
		}

		internal static int Margin (View c, bool start, bool vertical)
		{
			var m = c.LayoutParameters as MarginLayoutParams;
			if (m == null) return 0;
			return vertical ? (start ? m.TopMargin : m.BottomMargin) : (start ? m.LeftMargin : m.RightMargin);
		}

		protected void MeasureChildWithMargins (View child, int parentWidthMeasureSpec, int widthUsed, int parentHeightMeasureSpec, int heightUsed)
		{
			var lp = child.LayoutParameters ?? GenerateDefaultLayoutParams ();
			child.Measure (GetChildMeasureSpec (parentWidthMeasureSpec, PaddingLeft + PaddingRight + Margin (child, true, false) + Margin (child, false, false) + widthUsed, lp.Width),
				GetChildMeasureSpec (parentHeightMeasureSpec, PaddingTop + PaddingBottom + Margin (child, true, true) + Margin (child, false, true) + heightUsed, lp.Height));
		}

		// Groups without their own rule lay their children over each other (as FrameLayout does).
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int w = 0, h = 0;
			foreach (var c in children) {
				if (c.Visibility == ViewStates.Gone) continue;
				MeasureChildWithMargins (c, widthMeasureSpec, 0, heightMeasureSpec, 0);
				w = Math.Max (w, c.MeasuredWidth + Margin (c, true, false) + Margin (c, false, false));
				h = Math.Max (h, c.MeasuredHeight + Margin (c, true, true) + Margin (c, false, true));
			}
			SetMeasuredDimension (ResolveSize (w + PaddingLeft + PaddingRight, widthMeasureSpec), ResolveSize (h + PaddingTop + PaddingBottom, heightMeasureSpec));
		}

		internal void LayoutOverlay ()
		{
			foreach (var c in children) {
				if (c.Visibility == ViewStates.Gone) continue;
				int l = PaddingLeft + Margin (c, true, false), t = PaddingTop + Margin (c, true, true);
				c.Layout (l, t, l + c.MeasuredWidth, t + c.MeasuredHeight);
			}
		}

		protected abstract override void OnLayout (bool changed, int l, int t, int r, int b);
	}

	public sealed class MotionEvent : Java.Lang.Object
	{
		float x, y;
		public MotionEventActions Action { get; internal set; }
		public long DownTime { get; private set; }
		public long EventTime { get; private set; }
		public MetaKeyStates MetaState { get; private set; }
		public float GetX () => x;
		public float GetY () => y;
		public void OffsetLocation (float deltaX, float deltaY) { x += deltaX; y += deltaY; }

		/// <summary>
		/// Both overloads build a new event on every call, where Android hands out recycled
		/// instances from a pool.
		/// </summary>
		public static MotionEvent Obtain (long downTime, long eventTime, MotionEventActions action, float x, float y, MetaKeyStates metaState) =>
			new MotionEvent { DownTime = downTime, EventTime = eventTime, Action = action, x = x, y = y, MetaState = metaState };

		public static MotionEvent Obtain (MotionEvent other) =>
			new MotionEvent { DownTime = other.DownTime, EventTime = other.EventTime, Action = other.Action, x = other.x, y = other.y, MetaState = other.MetaState };

		internal MotionEvent Moved (float dx, float dy) { var e = Obtain (this); e.OffsetLocation (dx, dy); return e; }
		public override string ToString () => $"MotionEvent {Action} ({x},{y})";
	}
}

namespace Android.Views.Animations
{
	public abstract class Animation : Java.Lang.Object { }
}

namespace Android.Views.InputMethods
{
	public sealed class InputMethodManager : Java.Lang.Object { }
}
