// Stand-in for Mono.Android's plain widgets (Android.Widget): TextView, Button, ImageView, ImageButton, ProgressBar
// and the layouts (LinearLayout stacks its children by LayoutParams and weights; FrameLayout, RelativeLayout, AbsoluteLayout,
// ScrollView lay them over each other). Text and images are kept for the screen dump; content sizes are rough.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public enum Orientation { Horizontal = 0, Vertical = 1 }

	public class TextView : View
	{
		public TextView (Context context) : base (context) { }
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		string text = "";
		public virtual string Text { get => text; set => text = value ?? ""; }
		public string Hint { get; set; }
		internal Color TextColor = Color.Black, HintTextColor;
		internal float textSizePx = 14 * Host.ViewDump.Density;
		internal bool singleLine;
		public Typeface Typeface { get; private set; }
		internal TypefaceStyle Style;

		public void SetTextColor (Color color) { TextColor = color; }
		public void SetHintTextColor (Color color) { HintTextColor = color; }
		public void SetSingleLine (bool singleLine) { this.singleLine = singleLine; }
		/// <summary>
		/// Any unit other than Px is multiplied by the dump density, so Pt, In and Mm come out as
		/// if they were Dip. Android converts each unit by its own factor.
		/// </summary>
		public void SetTextSize (ComplexUnitType unit, float size) { textSizePx = unit == ComplexUnitType.Px ? size : size * Host.ViewDump.Density; }
		public float TextSize { get => textSizePx; set => textSizePx = value * Host.ViewDump.Density; }
		public void SetTypeface (Typeface tf, TypefaceStyle style) { Typeface = tf; Style = style; }

		internal override int ContentWidth => (int)((text.Length > 0 ? text : Hint ?? "").Length * textSizePx * 0.55f);
		internal override int ContentHeight (int width)
		{
			int lines = singleLine || width <= 0 ? 1 : Math.Max (1, (ContentWidth + width - 1) / width);
			return (int)(lines * textSizePx * 1.2f);
		}
	}

	public class Button : TextView
	{
		public Button (Context context) : base (context) { Clickable = true; }
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) { Clickable = true; }
	}

	public class ImageView : View
	{
		public sealed class ScaleType : Java.Lang.Object
		{
			readonly string name;
			ScaleType (string name) { this.name = name; }
			public static ScaleType CenterCrop { get; } = new ScaleType ("CENTER_CROP");
			public static ScaleType FitCenter { get; } = new ScaleType ("FIT_CENTER");
			public static ScaleType FitXy { get; } = new ScaleType ("FIT_XY");
			public override string ToString () => name;
		}

		public ImageView (Context context) : base (context) { }
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public Drawable Drawable { get; private set; }
		// What the dump shows: the drawable's name, or the URL an image loader sets after loading it.
		internal string Source;
		internal Color? ColorFilter;
		internal ScaleType Scale;

		public void SetImageDrawable (Drawable drawable) { Drawable = drawable; Source = drawable?.Name; }
		public void SetImageBitmap (Bitmap bm) { SetImageDrawable (bm == null ? null : new BitmapDrawable (null, bm)); }
		public void SetImageResource (int resId) { SetImageDrawable (Drawable.FromResource (resId)); }
		public void SetColorFilter (Color color) { ColorFilter = color; }
		public void SetScaleType (ScaleType scaleType) { Scale = scaleType; }

		internal override int ContentWidth => Drawable == null ? 0 : 48 * Host.ViewDump.Density;
		internal override int ContentHeight (int width) => ContentWidth;
	}

	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) { Clickable = true; }
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) { Clickable = true; }
	}

	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) { }
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) { }
		internal override int ContentWidth => 48 * Host.ViewDump.Density;
		internal override int ContentHeight (int width) => ContentWidth;
	}

	public class FrameLayout : ViewGroup
	{
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
		}

		public FrameLayout (Context context) : base (context) { }
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		protected FrameLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (-1, -1);
		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutOverlay (); }
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context) : base (context) { }
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		// The child gets the height it wants (it scrolls); nothing is scrolled here.
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			base.OnMeasure (widthMeasureSpec, heightMeasureSpec);
			foreach (var c in children)
				c.Measure (GetChildMeasureSpec (widthMeasureSpec, PaddingLeft + PaddingRight, (c.LayoutParameters ?? GenerateDefaultLayoutParams ()).Width),
					MeasureSpec.MakeMeasureSpec (0, MeasureSpecMode.Unspecified));
		}
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) { }
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		/// <summary>
		/// Android places each child by its relative rules, such as below or alignParentRight. This
		/// stub applies none of them and gives every child the same overlay placement as
		/// FrameLayout.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutOverlay (); }
	}

	public class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout (Context context) : base (context) { }
		public AbsoluteLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		/// <summary>
		/// Android puts each child at the x and y of its AbsoluteLayout.LayoutParams. This stub
		/// reads no position and gives every child the same overlay placement as FrameLayout.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b) { LayoutOverlay (); }
	}

	public class LinearLayout : ViewGroup
	{
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) { }
			public LayoutParams (int width, int height, float weight) : base (width, height) { Weight = weight; }
			public float Weight { get; set; }
		}

		public LinearLayout (Context context) : base (context) { }
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) { }
		public Orientation Orientation { get; set; }
		bool V => Orientation == Orientation.Vertical;

		protected override ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (V ? -1 : -2, -2);
		internal override ViewGroup.LayoutParams NewParams (int width, int height) => new LayoutParams (width, height);

		int Main (View c) => V ? c.MeasuredHeight + Margin (c, true, true) + Margin (c, false, true) : c.MeasuredWidth + Margin (c, true, false) + Margin (c, false, false);
		int Cross (View c) => V ? c.MeasuredWidth + Margin (c, true, false) + Margin (c, false, false) : c.MeasuredHeight + Margin (c, true, true) + Margin (c, false, true);

		// Children without weight take what they want, one after the other; the weighted ones share what is left.
		protected override void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
			int mainSpec = V ? heightMeasureSpec : widthMeasureSpec, crossSpec = V ? widthMeasureSpec : heightMeasureSpec;
			bool exact = MeasureSpec.GetMode (mainSpec) == MeasureSpecMode.Exactly;
			int used = V ? PaddingTop + PaddingBottom : PaddingLeft + PaddingRight, crossPad = V ? PaddingLeft + PaddingRight : PaddingTop + PaddingBottom;
			float weights = 0;
			foreach (var c in children) {
				if (c.Visibility == ViewStates.Gone) continue;
				var lp = c.LayoutParameters as LayoutParams;
				weights += lp?.Weight ?? 0;
				if (exact && lp != null && lp.Weight > 0 && (V ? lp.Height : lp.Width) == 0) {
					used += V ? Margin (c, true, true) + Margin (c, false, true) : Margin (c, true, false) + Margin (c, false, false);
					continue;
				}
				MeasureChildWithMargins (c, widthMeasureSpec, V ? 0 : used - PaddingLeft - PaddingRight, heightMeasureSpec, V ? used - PaddingTop - PaddingBottom : 0);
				used += Main (c);
			}
			if (exact && weights > 0) {
				int free = MeasureSpec.GetSize (mainSpec) - used;
				foreach (var c in children) {
					var lp = c.LayoutParameters as LayoutParams;
					if (c.Visibility == ViewStates.Gone || lp == null || lp.Weight <= 0) continue;
					int share = (int)(free * lp.Weight / weights);
					free -= share;
					weights -= lp.Weight;
					int main = Math.Max (0, ((V ? lp.Height : lp.Width) == 0 ? 0 : (V ? c.MeasuredHeight : c.MeasuredWidth)) + share);
					int cs = GetChildMeasureSpec (crossSpec, crossPad + (V ? Margin (c, true, false) + Margin (c, false, false) : Margin (c, true, true) + Margin (c, false, true)), V ? lp.Width : lp.Height);
					int ms = MeasureSpec.MakeMeasureSpec (main, MeasureSpecMode.Exactly);
					c.Measure (V ? cs : ms, V ? ms : cs);
				}
				used = MeasureSpec.GetSize (mainSpec);
			}
			int cross = 0;
			foreach (var c in children)
				if (c.Visibility != ViewStates.Gone) cross = Math.Max (cross, Cross (c));
			int mainSize = ResolveSize (used, mainSpec), crossSize = ResolveSize (cross + crossPad, crossSpec);
			SetMeasuredDimension (V ? crossSize : mainSize, V ? mainSize : crossSize);
		}

		/// <summary>
		/// Gravity and layout_gravity are not applied: each child starts at the leading padding
		/// plus its margin on both axes. Android centers or end-aligns children when gravity asks
		/// for it.
		/// </summary>
		protected override void OnLayout (bool changed, int l, int t, int r, int b)
		{
			int pos = V ? PaddingTop : PaddingLeft;
			foreach (var c in children) {
				if (c.Visibility == ViewStates.Gone) continue;
				int cl = V ? PaddingLeft + Margin (c, true, false) : pos + Margin (c, true, false);
				int ct = V ? pos + Margin (c, true, true) : PaddingTop + Margin (c, true, true);
				c.Layout (cl, ct, cl + c.MeasuredWidth, ct + c.MeasuredHeight);
				pos += Main (c);
			}
		}
	}
}
