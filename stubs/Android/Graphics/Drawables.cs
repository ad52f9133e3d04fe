// Stand-in for Mono.Android's Android.Graphics.Drawables: drawables keep a name (resource, bitmap or colour) and their
// colour filter for the screen dump. Dispose is harmless: a view keeps showing a disposed drawable.
using System.Collections.Generic;
using Android.Content.Res;
using Android.Host;

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		internal string Name;
		internal Color? Filter;
		public void SetColorFilter (Color color, PorterDuff.Mode mode) { Filter = color; }
		public override string ToString () => Name ?? GetType ().Name;

		// The drawable of an app resource (Resources.GetDrawable, android:src/background="@drawable/x"); null if unknown.
		internal static Drawable FromResource (int id)
		{
			string name = ResourceTable.Name (id);
			return name == null ? null : new BitmapDrawable (null, new Bitmap (1, 1, name));
		}
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable (Resources res, Bitmap bitmap) { Bitmap = bitmap; Name = bitmap?.Name; }
		public Bitmap Bitmap { get; }
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable (Color color) { Color = color; Name = color.ToString (); }
		public Color Color { get; }
	}

	public class GradientDrawable : Drawable
	{
		public void SetColor (int argb) { Name = new Color (argb).ToString (); }
	}

	public class StateListDrawable : Drawable
	{
		internal readonly List<KeyValuePair<int [], Drawable>> States = new List<KeyValuePair<int [], Drawable>> ();
		public void AddState (int [] stateSet, Drawable drawable) { States.Add (new KeyValuePair<int [], Drawable> (stateSet, drawable)); }
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape : Java.Lang.Object { }
}
