/*
 * Exercises the SlidingUpPanelLayout and ViewDragHelper bindings on views built and laid out in
 * code, with no app session. NewLayout yields a 1080x1920 layout whose panel rests at top 1920 -
 * 200 = 1720 when collapsed. Drag turns a list of y values into one Down, Move and Up gesture.
 * Listener and Callback record each call as a short string, so the tests can assert both the order
 * and the values of callbacks.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Android.Widget;
using Com.Calrato.Slidinguppanel;
using Xunit;

// The sliding-up panel binding (002) through its own code, JNI table and the replacement of its Java library.
public class SlidingPanelTests
{
	/// <summary>
	/// The slide offset is formatted with at most two decimals, so the fully open offset reads
	/// "slide 1".
	/// </summary>
	sealed class Listener : Java.Lang.Object, SlidingUpPanelLayout.IPanelSlideListener
	{
		public readonly List<string> Calls = new List<string> ();
		public void OnPanelAnchored (View p0) => Calls.Add ("anchored");
		public void OnPanelCollapsed (View p0) => Calls.Add ("collapsed");
		public void OnPanelExpanded (View p0) => Calls.Add ("expanded");
		public void OnPanelHidden (View p0) => Calls.Add ("hidden");
		public void OnPanelSlide (View p0, float p1) => Calls.Add ("slide " + p1.ToString ("0.##"));
	}

	/// <summary>
	/// An exact measure followed by a layout at the origin is what sets the children's positions;
	/// without it, Top stays unset.
	/// </summary>
	static void Layout (View v)
	{
		v.Measure (View.MeasureSpec.MakeMeasureSpec (1080, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec (1920, MeasureSpecMode.Exactly));
		v.Layout (0, 0, 1080, 1920);
	}

	// A 1080x1920 panel layout: main content and a full-height panel showing 200 px when collapsed.
	static SlidingUpPanelLayout NewLayout (out View panel)
	{
		var layout = new SlidingUpPanelLayout (null);
		layout.AddView (new FrameLayout (null), new ViewGroup.LayoutParams (-1, -1));
		layout.AddView (panel = new LinearLayout (null), new ViewGroup.LayoutParams (-1, -1));
		// PanelHeight is set before Layout, so the first layout already places the panel at 1920 -
		// 200 = 1720.
		layout.PanelHeight = 200;
		Layout (layout);
		return layout;
	}

	/// <summary>
	/// The first y is Down, the last is Up, and every y between is Move; all events share x and
	/// time 0.
	/// </summary>
	static void Drag (ViewGroup g, int x, params int [] ys)
	{
		for (int i = 0; i < ys.Length; i++) {
			var a = i == 0 ? MotionEventActions.Down : i == ys.Length - 1 ? MotionEventActions.Up : MotionEventActions.Move;
			g.DispatchTouchEvent (MotionEvent.Obtain (0, 0, a, x, ys [i], 0));
		}
	}

	[Fact]
	public void SetPanelStateMovesThePanelAndTellsTheListener ()
	{
		var layout = NewLayout (out var panel);
		var l = new Listener ();
		layout.SetPanelSlideListener (l);
		Assert.Equal (1720, panel.Top);

		layout.SetPanelState (SlidingUpPanelLayout.PanelState.Expanded);
		Assert.Equal (0, panel.Top);
		Assert.Same (SlidingUpPanelLayout.PanelState.Expanded, layout.GetPanelState ());
		// The last two calls are the full offset and then "expanded". A count above 3 proves that
		// several slide steps came before them.
		Assert.Equal (new [] { "slide 1", "expanded" }, l.Calls.Skip (l.Calls.Count - 2));
		Assert.True (l.Calls.Count > 3);

		layout.SetPanelState (SlidingUpPanelLayout.PanelState.Hidden);
		// Hidden moves the panel to 1920, fully below the layout, and makes it invisible.
		Assert.Equal (1920, panel.Top);
		Assert.Equal (ViewStates.Invisible, panel.Visibility);
		Assert.Equal ("hidden", l.Calls.Last ());

		// The events share the listener slot (an implementor object of the binding).
		object sender = null;
		// The event is attached after SetPanelSlideListener, so it replaces the recording
		// Listener. The sender must be the layout itself.
		layout.PanelCollapsed += (s, e) => sender = s;
		layout.SetPanelState (SlidingUpPanelLayout.PanelState.Collapsed);
		Assert.Same (layout, sender);
		// Collapsing from hidden brings the panel back to 1720 and makes it visible again.
		Assert.Equal (1720, panel.Top);
		Assert.Equal (ViewStates.Visible, panel.Visibility);
	}

	[Fact]
	public void DragOpensAndClosesThePanelUnlessTouchIsDisabled ()
	{
		var layout = NewLayout (out var panel);
		Drag (layout, 540, 1800, 1700, 1200, 1300);	// up 500 px of 1720: less than half way
		Assert.Equal (1720, panel.Top);
		// A net 1000 px up out of 1720 passes half way (about 0.58), so on release the panel
		// settles fully open at 0.
		Drag (layout, 540, 1800, 1700, 800, 800);
		Assert.Equal (0, panel.Top);
		Assert.Same (SlidingUpPanelLayout.PanelState.Expanded, layout.GetPanelState ());

		layout.TouchEnabled = false;
		// With touch disabled, a 1400 px drag down leaves the panel open.
		Drag (layout, 540, 100, 200, 1500, 1500);
		Assert.Equal (0, panel.Top);

		layout.TouchEnabled = true;
		// The same drag with touch enabled goes 1400 of 1720 px down, past half, so the panel
		// collapses to 1720.
		Drag (layout, 540, 100, 200, 1500, 1500);
		Assert.Equal (1720, panel.Top);
		Assert.Same (SlidingUpPanelLayout.PanelState.Collapsed, layout.GetPanelState ());
	}

	[Fact]
	public void SavedStateRestoresThePanelState ()
	{
		var layout = NewLayout (out _);
		layout.SetPanelState (SlidingUpPanelLayout.PanelState.Expanded);
		var saved = layout.OnSaveInstanceState ();

		var again = NewLayout (out var panel);
		// The restored state applies only once the layout runs again, which is why Layout follows
		// before Top is checked.
		again.OnRestoreInstanceState (saved);
		Layout (again);
		Assert.Same (SlidingUpPanelLayout.PanelState.Expanded, again.GetPanelState ());
		Assert.Equal (0, panel.Top);
	}

	/// <summary>
	/// Any view may be captured; horizontal moves pass unchanged, and vertical ones are clamped to
	/// 0..500.
	/// </summary>
	sealed class Callback : ViewDragHelper.Callback
	{
		public readonly List<string> Calls = new List<string> ();
		public override bool TryCaptureView (View p0, int p1) { Calls.Add ("try"); return true; }
		public override int ClampViewPositionHorizontal (View p0, int p1, int p2) => p1;
		public override int ClampViewPositionVertical (View p0, int p1, int p2) => System.Math.Min (System.Math.Max (p1, 0), 500);
		public override void OnViewCaptured (View p0, int p1) => Calls.Add ("captured");
		public override void OnViewDragStateChanged (int p0) => Calls.Add ("state " + p0);
		public override void OnViewPositionChanged (View p0, int p1, int p2, int p3, int p4) => Calls.Add ($"at {p1},{p2}");
		public override void OnViewReleased (View p0, float p1, float p2) => Calls.Add ("released");
	}

	[Fact]
	public void DragHelperDragsWithinTheClampsAndSettles ()
	{
		var parent = new FrameLayout (null);
		var child = new View (null);
		parent.AddView (child);
		parent.Layout (0, 0, 1080, 1920);
		// The child is laid out at 100..300, so the Down at 150,150 lands on it and captures it.
		child.Layout (100, 100, 300, 300);
		var cb = new Callback ();
		var helper = ViewDragHelper.Create (parent, cb);

		helper.ProcessTouchEvent (MotionEvent.Obtain (0, 0, MotionEventActions.Down, 150, 150, 0));
		Assert.Same (child, helper.CapturedView);
		// The move is +20, +850: left becomes 100 + 20 = 120, and top 100 + 850 = 950 is clamped
		// to 500.
		helper.ProcessTouchEvent (MotionEvent.Obtain (0, 0, MotionEventActions.Move, 170, 1000, 0));
		Assert.Equal (new [] { 120, 500 }, new [] { child.Left, child.Top });
		helper.ProcessTouchEvent (MotionEvent.Obtain (0, 0, MotionEventActions.Up, 170, 1000, 0));
		// State 1 is dragging and state 0 is idle; release comes before the return to idle.
		Assert.Equal (new [] { "try", "captured", "state 1", "at 120,500", "released", "state 0" }, cb.Calls);

		cb.Calls.Clear ();
		Assert.True (helper.SmoothSlideViewTo (child, 0, 0));
		// Each ContinueSettling(false) call advances one step until it returns false, so the loop
		// ends with the child at rest.
		while (helper.ContinueSettling (false)) { }
		Assert.Equal (new [] { 0, 0 }, new [] { child.Left, child.Top });
		// Settling starts in state 2, passes several positions (more than 4 calls in all), then
		// ends at 0,0 and idle.
		Assert.Equal ("state 2", cb.Calls [0]);
		Assert.Equal (new [] { "at 0,0", "state 0" }, cb.Calls.Skip (cb.Calls.Count - 2));
		Assert.True (cb.Calls.Count > 4);
		Assert.Equal (0, helper.ViewDragState);
	}
}
