// Stand-in for Mono.Android's Window, WindowFeatures, IWindowManager/Display and ContextThemeWrapper: a window is a decor
// view (FrameLayout) holding the content frame (id android.R.id.content); the display is the stand-in's fixed screen.
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public enum WindowFeatures { NoTitle = 1 }

	public class ContextThemeWrapper : ContextWrapper { }

	public class Window : Java.Lang.Object
	{
		public Window (Context context)
		{
			Context = context;
			var decor = new FrameLayout (context) { LayoutParameters = new ViewGroup.LayoutParams (-1, -1) };
			ContentParent = new FrameLayout (context) { Id = Android.Resource.Id.Content };
			decor.AddView (ContentParent, new FrameLayout.LayoutParams (-1, -1));
			DecorView = decor;
		}
		public Context Context { get; }
		public View DecorView { get; }
		internal FrameLayout ContentParent { get; }
		public void SetLayout (int width, int height) { DecorView.LayoutParameters = new ViewGroup.LayoutParams (width, height); }
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	internal class WindowManagerImpl : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display ();
	}

	public class Display : Java.Lang.Object
	{
		internal Display () { }
		public void GetSize (Point outSize) { outSize.X = ViewDump.ScreenWidth; outSize.Y = ViewDump.ScreenHeight; }
		public void GetMetrics (DisplayMetrics outMetrics)
		{
			outMetrics.WidthPixels = ViewDump.ScreenWidth;
			outMetrics.HeightPixels = ViewDump.ScreenHeight;
			outMetrics.Density = ViewDump.Density;
			// ScaledDensity here always equals Density, so the user's font scale, which Android
			// would apply, is never reflected.
			outMetrics.ScaledDensity = ViewDump.Density;
			outMetrics.Xdpi = outMetrics.Ydpi = 160 * ViewDump.Density;
		}
	}
}
