// Replacement of the Java class com.calrato.slidinguppanel.SlidingUpPanelLayout (+ PanelState): a layout of two children,
// the main content and a panel that slides up from the bottom. Collapsed, the panel shows PanelHeight px; expanded, all of it;
// hidden, nothing. The slide offset is 0 collapsed, 1 expanded, below 0 hidden. Touch drags the panel through its
// ViewDragHelper; on release it settles (a fling past MinFlingVelocity goes its way, else past half way up expands).
// The listener hears onPanelSlide while the panel moves, then onPanelExpanded/Collapsed/Anchored/Hidden.
// The panel's peer is the binding's managed SlidingUpPanelLayout, a ViewGroup of the view stand-in.
using System;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.Host.JavaLibrary
{
	internal class SlidingUpPanelLayout : JavaObject
	{
		internal sealed class PanelState : JavaObject
		{
			public static readonly PanelState EXPANDED = new PanelState ("EXPANDED"), COLLAPSED = new PanelState ("COLLAPSED"),
				ANCHORED = new PanelState ("ANCHORED"), HIDDEN = new PanelState ("HIDDEN"), DRAGGING = new PanelState ("DRAGGING");
			readonly string name;
			PanelState (string name) { this.name = name; }
			public override string ToString () => name;
			public static PanelState [] values () => new [] { EXPANDED, COLLAPSED, ANCHORED, HIDDEN, DRAGGING };
			public static PanelState valueOf (string name) => values ().FirstOrDefault (s => s.name == name)
				?? throw new ArgumentException ("No enum constant com.calrato.slidinguppanel.SlidingUpPanelLayout.PanelState." + name);
		}

		// The saved state (a Parcelable): the panel state.
		internal sealed class SavedState : Java.Lang.Object, Android.OS.IParcelable
		{
			internal PanelState State;
		}

		int panelHeight = (int) (68 * Density), shadowHeight = (int) (4 * Density), parallaxOffset, minFlingVelocity = 400;
		int coveredFadeColor = unchecked ((int) 0x99000000), gravity = 80, dragViewId = -1, range = 1;
		bool overlayed, clipPanel = true, touchEnabled = true, laidOut, unableToDrag;
		float anchorPoint = 1, slideOffset;
		PanelState state = PanelState.COLLAPSED;
		View dragView, scrollableView;
		object listener;
		ViewDragHelper helper;

		public SlidingUpPanelLayout (Context context) : this (context, null) { }
		public SlidingUpPanelLayout (Context context, object attrs) : this (context, attrs, 0) { }
		// super(context, attrs): the view part is the peer.
		public SlidingUpPanelLayout (Context context, object attrs, int defStyle)
		{
			Self.Context = context;
		}

		ViewGroup Self => (ViewGroup) Peer;
		View Panel => Self.GetChildAt (1);
		View DragView => dragView ?? (dragViewId != -1 ? Self.FindViewById (dragViewId) : null) ?? Panel;
		ViewDragHelper Helper {
			get {
				if (helper == null) {
					helper = ViewDragHelper.create (Self, 0.5f, new DragCallback (this));
					helper.setMinVelocity (minFlingVelocity * Density);
				}
				return helper;
			}
		}

		public float getAnchorPoint () => anchorPoint;
		public void setAnchorPoint (float v) { if (v > 0 && v <= 1) anchorPoint = v; }
		public bool isClipPanel () => clipPanel;
		public void setClipPanel (bool v) => clipPanel = v;
		public int getCoveredFadeColor () => coveredFadeColor;
		public void setCoveredFadeColor (int v) => coveredFadeColor = v;
		public int getCurrentParallaxOffset () => -(int) (parallaxOffset * Math.Max (slideOffset, 0));
		public void setParallaxOffset (int v) => parallaxOffset = v;
		public int getMinFlingVelocity () => minFlingVelocity;
		public void setMinFlingVelocity (int v) { minFlingVelocity = v; helper?.setMinVelocity (v * Density); }
		public bool isOverlayed () => overlayed;
		public void setOverlayed (bool v) => overlayed = v;
		public int getPanelHeight () => panelHeight;
		public void setPanelHeight (int v) => panelHeight = v;
		public int getShadowHeight () => shadowHeight;
		public void setShadowHeight (int v) => shadowHeight = v;
		public bool isTouchEnabled () => touchEnabled;
		public void setTouchEnabled (bool v) => touchEnabled = v;
		public void setGravity (int v) => gravity = v;	// kept; the panel is laid out at the bottom
		public void setDragView (View v) => dragView = v;
		public void setDragView (int id) { dragViewId = id; dragView = null; }
		public void setScrollableView (View v) => scrollableView = v;
		public void setPanelSlideListener (object l) => listener = l;
		public PanelState getPanelState () => state;
		// No view of the stand-in scrolls.
		public int getScrollableViewScrollPosition () => 0;
		public bool canScroll (View v, bool checkV, int dx, int x, int y) => false;

		public Android.OS.IParcelable onSaveInstanceState () => new SavedState { State = state == PanelState.DRAGGING ? PanelState.COLLAPSED : state };

		// The panel takes the saved state at the next layout.
		public void onRestoreInstanceState (object saved)
		{
			if (saved is SavedState s) {
				state = s.State;
				laidOut = false;
			}
		}

		// Bottom gravity: the panel's top for a slide offset, and back.
		int TopFor (float offset) => Self.Height - panelHeight - (int) (offset * range);
		float OffsetFor (int top) => (Self.Height - panelHeight - top) / (float) range;
		float OffsetOf (PanelState s) => s == PanelState.EXPANDED ? 1 : s == PanelState.ANCHORED ? anchorPoint : s == PanelState.HIDDEN ? OffsetFor (Self.Height) : 0;

		public void onLayout (bool changed, int l, int t, int r, int b)
		{
			int w = r - l, h = b - t;
			var main = Self.GetChildAt (0);
			main?.Layout (0, 0, w, overlayed || state == PanelState.HIDDEN ? h : h - panelHeight);
			var panel = Panel;
			if (panel == null)
				return;
			int ph = panel.MeasuredHeight > 0 ? panel.MeasuredHeight : h;
			range = Math.Max (1, ph - panelHeight);
			if (!laidOut) {
				slideOffset = OffsetOf (state);
				panel.Visibility = state == PanelState.HIDDEN ? ViewStates.Invisible : ViewStates.Visible;
				laidOut = true;
			}
			int top = TopFor (slideOffset);
			panel.Layout (0, top, w, top + ph);
		}

		public void setPanelState (PanelState s)
		{
			if (s == null || s == PanelState.DRAGGING)
				throw new ArgumentException ("Panel state cannot be null or DRAGGING.");
			if (s == state)
				return;
			if (!laidOut || Panel == null) {
				state = s;
				return;
			}
			if (state == PanelState.HIDDEN)
				Panel.Visibility = ViewStates.Visible;
			SlideTo (OffsetOf (s));
		}

		public void smoothToBottom () => SlideTo (0);

		// Moves the panel frame by frame (onPanelSlide each time) until it rests, then tells the listener its state.
		void SlideTo (float offset)
		{
			if (!Helper.smoothSlideViewTo (Panel, Panel.Left, TopFor (offset)))
				Idle ();
			Settle ();
		}

		void Settle ()
		{
			while (Helper.continueSettling (true)) { }
		}

		void Tell (string method, params object [] args)
		{
			if (listener != null)
				JNIEnv.CallJava (listener, method, args);
		}

		void Dragged (int top)
		{
			slideOffset = OffsetFor (top);
			state = PanelState.DRAGGING;
			Tell ("onPanelSlide", Panel, slideOffset);
		}

		void Idle ()
		{
			slideOffset = OffsetFor (Panel.Top);
			if (slideOffset == 1) {
				state = PanelState.EXPANDED;
				Tell ("onPanelExpanded", Panel);
			} else if (slideOffset == 0) {
				state = PanelState.COLLAPSED;
				Tell ("onPanelCollapsed", Panel);
			} else if (slideOffset < 0) {
				state = PanelState.HIDDEN;
				Panel.Visibility = ViewStates.Invisible;
				Tell ("onPanelHidden", Panel);
			} else {
				state = PanelState.ANCHORED;
				Tell ("onPanelAnchored", Panel);
			}
		}

		bool Ignores => !touchEnabled || state == PanelState.HIDDEN || Panel == null;

		void Down (MotionEvent ev)
		{
			if (ev.Action != MotionEventActions.Down)
				return;
			int [] a = new int [2], b = new int [2];
			var v = DragView;
			v.GetLocationOnScreen (a);
			Self.GetLocationOnScreen (b);
			int x = b [0] + (int) ev.GetX (), y = b [1] + (int) ev.GetY ();
			unableToDrag = x < a [0] || x >= a [0] + v.Width || y < a [1] || y >= a [1] + v.Height;
		}

		public bool onInterceptTouchEvent (MotionEvent ev)
		{
			if (Ignores) {
				Helper.abort ();
				return false;
			}
			Down (ev);
			return Helper.shouldInterceptTouchEvent (ev);
		}

		public bool onTouchEvent (MotionEvent ev)
		{
			if (Ignores)
				return false;
			Down (ev);
			Helper.processTouchEvent (ev);
			Settle ();
			return true;
		}

		// The panel's drag rules: only the panel moves, between expanded and collapsed; released, it goes to the stop the
		// fling points to (past the one it is at), else to the nearest stop (collapsed, anchor, expanded).
		sealed class DragCallback : ViewDragHelper.Callback
		{
			readonly SlidingUpPanelLayout p;
			public DragCallback (SlidingUpPanelLayout p) { this.p = p; }

			public override bool tryCaptureView (View child, int pointerId) => !p.unableToDrag && child == p.Panel;
			public override void onViewPositionChanged (View v, int left, int top, int dx, int dy) => p.Dragged (top);
			public override int getViewVerticalDragRange (View child) => p.range;
			public override int clampViewPositionVertical (View child, int top, int dy) => Math.Min (Math.Max (top, p.TopFor (1)), p.TopFor (0));

			public override void onViewDragStateChanged (int state)
			{
				if (state == ViewDragHelper.STATE_IDLE)
					p.Idle ();
			}

			public override void onViewReleased (View child, float xvel, float yvel)
			{
				var stops = p.anchorPoint < 1 ? new [] { 0, p.anchorPoint, 1 } : new [] { 0f, 1 };
				float o = p.slideOffset, target = yvel < 0 ? stops.Where (s => s > o).DefaultIfEmpty (1).First ()
					: yvel > 0 ? stops.Where (s => s < o).DefaultIfEmpty (0).Last () : stops.OrderBy (s => Math.Abs (s - o)).First ();
				p.Helper.settleCapturedViewAt (child.Left, p.TopFor (target));
			}
		}
	}
}
