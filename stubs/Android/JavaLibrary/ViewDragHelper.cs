// Replacement of the Java class com.calrato.slidinguppanel.ViewDragHelper and its abstract Callback: drags a child of a
// ViewGroup with touch events (one pointer) within the callback's clamps, and settles it in steps (continueSettling).
// Callback calls go through JNIEnv.CallJava, so that a managed Callback subclass's overrides answer them.
using System;
using Android.Runtime;
using Android.Views;

namespace Android.Host.JavaLibrary
{
	internal class ViewDragHelper : JavaObject
	{
		public const int STATE_IDLE = 0, STATE_DRAGGING = 1, STATE_SETTLING = 2;
		const int EDGE_LEFT = 1, EDGE_RIGHT = 2, EDGE_TOP = 4, EDGE_BOTTOM = 8;

		readonly ViewGroup parent;
		readonly object callback;
		/// <summary>
		/// Touch slop, edge size and minimum velocity are fixed here (8, 20 and 100 dp at density
		/// 3), while the Java class takes slop and velocity from the device's ViewConfiguration.
		/// </summary>
		int state, activePointer = -1, touchSlop = (int) (8 * Density), edgeSize = (int) (20 * Density), trackingEdges, edgesTouched;
		float minVelocity = 100 * Density, initX, initY, lastX, lastY, xvel, yvel;
		long lastTime;
		bool down, releasing, edgeDragged;
		View captured;
		int finalLeft, finalTop;

		ViewDragHelper (ViewGroup parent, object callback)
		{
			this.parent = parent;
			this.callback = callback;
		}

		public static ViewDragHelper create (ViewGroup forParent, object cb) => new ViewDragHelper (forParent, cb);

		// sensitivity: larger values detect a drag sooner (the touch slop is divided by it).
		public static ViewDragHelper create (ViewGroup forParent, float sensitivity, object cb)
		{
			var h = create (forParent, cb);
			h.touchSlop = (int) (h.touchSlop / sensitivity);
			return h;
		}

		object Cb (string name, params object [] args) => JNIEnv.CallJava (callback, name, args);

		public int getActivePointerId () => activePointer;
		public View getCapturedView () => captured;
		public int getEdgeSize () => edgeSize;
		public bool isDragging () => state == STATE_DRAGGING;
		public float getMinVelocity () => minVelocity;
		public void setMinVelocity (float v) => minVelocity = v;
		public int getTouchSlop () => touchSlop;
		public int getViewDragState () => state;
		public void setEdgeTrackingEnabled (int edgeFlags) => trackingEdges = edgeFlags;
		/// <summary>
		/// Only pointer 0 is ever tracked; the Java class keeps state for each pointer id.
		/// </summary>
		public bool isPointerDown (int pointerId) => down && pointerId == 0;
		public bool isEdgeTouched (int edges) => down && (edgesTouched & edges) != 0;
		public bool isEdgeTouched (int edges, int pointerId) => isPointerDown (pointerId) && (edgesTouched & edges) != 0;
		public bool isViewUnder (View v, int x, int y) => v != null && x >= v.Left && x < v.Right && y >= v.Top && y < v.Bottom;
		public bool isCapturedViewUnder (int x, int y) => isViewUnder (captured, x, y);

		public void cancel ()
		{
			activePointer = -1;
			down = false;
		}

		// Ends a drag or a settling at once: a settling view jumps to its end.
		public void abort ()
		{
			cancel ();
			if (state == STATE_SETTLING) {
				int dx = finalLeft - captured.Left, dy = finalTop - captured.Top;
				captured.OffsetLeftAndRight (dx);
				captured.OffsetTopAndBottom (dy);
				Cb ("onViewPositionChanged", captured, captured.Left, captured.Top, dx, dy);
			}
			SetState (STATE_IDLE);
		}

		void SetState (int s)
		{
			if (state == s)
				return;
			state = s;
			Cb ("onViewDragStateChanged", s);
			if (s == STATE_IDLE)
				captured = null;
		}

		public void captureChildView (View childView, int activePointerId)
		{
			captured = childView;
			activePointer = activePointerId;
			Cb ("onViewCaptured", childView, activePointerId);
			SetState (STATE_DRAGGING);
		}

		bool TryCapture (View v, int pointerId)
		{
			if (v == captured && activePointer == pointerId)
				return true;
			if (v == null || !(bool) Cb ("tryCaptureView", v, pointerId))
				return false;
			captureChildView (v, pointerId);
			return true;
		}

		public View findTopChildUnder (int x, int y)
		{
			for (int i = parent.ChildCount - 1; i >= 0; i--) {
				var child = parent.GetChildAt ((int) Cb ("getOrderedChildIndex", i));
				if (isViewUnder (child, x, y))
					return child;
			}
			return null;
		}

		public bool smoothSlideViewTo (View child, int finalLeft, int finalTop)
		{
			captured = child;
			activePointer = -1;
			return Settle (finalLeft, finalTop);
		}

		public bool settleCapturedViewAt (int finalLeft, int finalTop)
		{
			if (!releasing)
				throw new InvalidOperationException ("Cannot settleCapturedViewAt outside of a call to Callback#onViewReleased");
			return Settle (finalLeft, finalTop);
		}

		// Settles toward the bounds the release velocity points to.
		public void flingCapturedView (int minLeft, int minTop, int maxLeft, int maxTop)
		{
			if (!releasing)
				throw new InvalidOperationException ("Cannot flingCapturedView outside of a call to Callback#onViewReleased");
			Settle (xvel > 0 ? maxLeft : xvel < 0 ? minLeft : captured.Left, yvel > 0 ? maxTop : yvel < 0 ? minTop : captured.Top);
		}

		bool Settle (int left, int top)
		{
			finalLeft = left;
			finalTop = top;
			if (captured.Left == left && captured.Top == top) {
				SetState (STATE_IDLE);
				return false;
			}
			SetState (STATE_SETTLING);
			return true;
		}

		// One animation frame: half the way left (at least 8 px). The idle state is set at once, deferred or not.
		public bool continueSettling (bool deferCallbacks)
		{
			if (state != STATE_SETTLING)
				return false;
			// Each call moves half the gap whatever time has passed, unlike the Java class, which
			// follows a Scroller over time; a 300 px gap closes in steps of 150, 75, 37, 19, 9, 5
			// and 5.
			int l = captured.Left, t = captured.Top, dx = Step (finalLeft - l), dy = Step (finalTop - t);
			captured.OffsetLeftAndRight (dx);
			captured.OffsetTopAndBottom (dy);
			if (dx != 0 || dy != 0)
				Cb ("onViewPositionChanged", captured, l + dx, t + dy, dx, dy);
			if (captured.Left == finalLeft && captured.Top == finalTop)
				SetState (STATE_IDLE);
			return state == STATE_SETTLING;
		}

		static int Step (int d) => Math.Abs (d) <= 8 ? d : d / 2;

		void Down (MotionEvent ev)
		{
			initX = lastX = ev.GetX ();
			initY = lastY = ev.GetY ();
			lastTime = ev.EventTime;
			xvel = yvel = 0;
			down = true;
			edgeDragged = false;
			edgesTouched = (initX < edgeSize ? EDGE_LEFT : 0) | (initY < edgeSize ? EDGE_TOP : 0)
				| (initX > parent.Width - edgeSize ? EDGE_RIGHT : 0) | (initY > parent.Height - edgeSize ? EDGE_BOTTOM : 0);
			if ((edgesTouched & trackingEdges) != 0)
				Cb ("onEdgeTouched", edgesTouched & trackingEdges, 0);
		}

		// A move: drags the captured view, or captures the view under the first touch once the finger passed the slop.
		void Move (MotionEvent ev)
		{
			float x = ev.GetX (), y = ev.GetY ();
			if (state == STATE_DRAGGING) {
				DragTo (captured.Left + (int) (x - lastX), captured.Top + (int) (y - lastY), (int) (x - lastX), (int) (y - lastY));
			} else if (down) {
				int edges = edgesTouched & trackingEdges;
				if (edges != 0 && !edgeDragged && (Math.Abs (x - initX) > touchSlop || Math.Abs (y - initY) > touchSlop)) {
					edgeDragged = true;
					if (!(bool) Cb ("onEdgeLock", edges))
						Cb ("onEdgeDragStarted", edges, 0);
				}
				var v = findTopChildUnder ((int) initX, (int) initY);
				if (v != null && PastSlop (v, x - initX, y - initY))
					TryCapture (v, 0);
			}
			// Velocity comes from the last move alone, in px per second (30 px in 10 ms gives
			// 3000), where the Java class uses a VelocityTracker.
			long dt = ev.EventTime - lastTime;
			if (dt > 0) {
				xvel = (x - lastX) * 1000 / dt;
				yvel = (y - lastY) * 1000 / dt;
			}
			lastX = x;
			lastY = y;
			lastTime = ev.EventTime;
		}

		// Only the axes the callback gives a drag range count.
		bool PastSlop (View v, float dx, float dy)
		{
			bool h = (int) Cb ("getViewHorizontalDragRange", v) > 0, vert = (int) Cb ("getViewVerticalDragRange", v) > 0;
			return h && vert ? dx * dx + dy * dy > touchSlop * touchSlop : h ? Math.Abs (dx) > touchSlop : vert && Math.Abs (dy) > touchSlop;
		}

		void DragTo (int left, int top, int dx, int dy)
		{
			int oldLeft = captured.Left, oldTop = captured.Top, l = oldLeft, t = oldTop;
			if (dx != 0) {
				l = (int) Cb ("clampViewPositionHorizontal", captured, left, dx);
				captured.OffsetLeftAndRight (l - oldLeft);
			}
			if (dy != 0) {
				t = (int) Cb ("clampViewPositionVertical", captured, top, dy);
				captured.OffsetTopAndBottom (t - oldTop);
			}
			if (dx != 0 || dy != 0)
				Cb ("onViewPositionChanged", captured, l, t, l - oldLeft, t - oldTop);
		}

		void Release ()
		{
			// Only the lower bound applies here; the Java class also caps speeds above the maximum
			// fling velocity.
			if (Math.Abs (xvel) < minVelocity)
				xvel = 0;
			if (Math.Abs (yvel) < minVelocity)
				yvel = 0;
			releasing = true;
			try {
				Cb ("onViewReleased", captured, xvel, yvel);
			} finally {
				releasing = false;
			}
			if (state == STATE_DRAGGING)
				SetState (STATE_IDLE);
		}

		public bool checkTouchSlop (int directions) => checkTouchSlop (directions, 0);

		public bool checkTouchSlop (int directions, int pointerId)
		{
			if (!isPointerDown (pointerId))
				return false;
			float dx = lastX - initX, dy = lastY - initY;
			bool h = (directions & 1) != 0, v = (directions & 2) != 0;
			return h && v ? dx * dx + dy * dy > touchSlop * touchSlop : h ? Math.Abs (dx) > touchSlop : v && Math.Abs (dy) > touchSlop;
		}

		// Whether v (or a child under x,y) can scroll by -dx/-dy: no view of the stand-in scrolls.
		public bool canScroll (View v, bool checkV, int dx, int dy, int x, int y) => false;

		// The parent lets the helper decide (onInterceptTouchEvent): true once a view is being dragged.
		public bool shouldInterceptTouchEvent (MotionEvent ev)
		{
			switch (ev.Action) {
			case MotionEventActions.Down:
				cancel ();
				Down (ev);
				var v = findTopChildUnder ((int) initX, (int) initY);
				if (v == captured && state == STATE_SETTLING)
					TryCapture (v, 0);
				break;
			case MotionEventActions.Move:
				Move (ev);
				break;
			case MotionEventActions.Up:
			case MotionEventActions.Cancel:
				cancel ();
				break;
			}
			return state == STATE_DRAGGING;
		}

		// The parent's own touch events (onTouchEvent): a down captures the view under the finger at once.
		public void processTouchEvent (MotionEvent ev)
		{
			switch (ev.Action) {
			case MotionEventActions.Down:
				Down (ev);
				TryCapture (findTopChildUnder ((int) initX, (int) initY), 0);
				break;
			case MotionEventActions.Move:
				Move (ev);
				break;
			case MotionEventActions.Up:
				if (state == STATE_DRAGGING)
					Release ();
				cancel ();
				break;
			case MotionEventActions.Cancel:
				if (state == STATE_DRAGGING) {
					xvel = yvel = 0;
					Release ();
				}
				cancel ();
				break;
			}
		}

		// The Java Callback's default methods (a managed subclass's overrides take their place).
		internal class Callback : JavaObject
		{
			public virtual bool tryCaptureView (View child, int pointerId) => false;
			public virtual void onViewDragStateChanged (int state) { }
			public virtual void onViewPositionChanged (View changedView, int left, int top, int dx, int dy) { }
			public virtual void onViewCaptured (View capturedChild, int activePointerId) { }
			public virtual void onViewReleased (View releasedChild, float xvel, float yvel) { }
			public virtual void onEdgeTouched (int edgeFlags, int pointerId) { }
			public virtual bool onEdgeLock (int edgeFlags) => false;
			public virtual void onEdgeDragStarted (int edgeFlags, int pointerId) { }
			public virtual int getOrderedChildIndex (int index) => index;
			public virtual int getViewHorizontalDragRange (View child) => 0;
			public virtual int getViewVerticalDragRange (View child) => 0;
			public virtual int clampViewPositionHorizontal (View child, int left, int dx) => 0;
			public virtual int clampViewPositionVertical (View child, int top, int dy) => 0;
		}
	}
}
