// Stands in for Mono.Android's Android.Util: display metrics, TypedValue's dimension conversions, IAttributeSet.
using System;

namespace Android.Util
{
	public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2 }

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
		public float ScaledDensity { get; set; }
		public int DensityDpi { get; set; }
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
		public float Xdpi { get; set; }
		public float Ydpi { get; set; }
	}

	public class TypedValue : Java.Lang.Object
	{
		public int Data { get; set; }

		public static float ApplyDimension (ComplexUnitType unit, float value, DisplayMetrics metrics)
		{
			switch (unit) {
			case ComplexUnitType.Dip: return value * metrics.Density;
			case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
			}
			return value;
		}

		// A complex value as Theme.ResolveAttribute gives it: integer value << 8 | unit.
		public static int ComplexToDimensionPixelSize (int data, DisplayMetrics metrics)
		{
			var f = ApplyDimension ((ComplexUnitType) (data & 0xf), data >> 8, metrics);
			return f == 0 ? 0 : Math.Max (1, (int) (f + 0.5f));
		}
	}

	// The attributes of an element of an inflated layout XML (given to a view's (Context, IAttributeSet) constructor).
	public interface IAttributeSet : Android.Runtime.IJavaObject { }
}
