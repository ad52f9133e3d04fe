// Stands in for the Android Support v7 AppCompat library's AppCompatActivity/ActionBarActivity and ActionBar: the
// action bar keeps its title, custom view (inflated, and searched by the activity's FindViewById) and display options.
using Android.Graphics.Drawables;
using Android.Views;

namespace Android.Support.V7.App
{
	public abstract class ActionBar : Java.Lang.Object
	{
		internal sealed class Bar : ActionBar { internal Bar (Android.App.Activity a) { activity = a; } }
		Android.App.Activity activity;
		public string Title { get; set; }
		/// <summary>
		/// Spans are dropped and only the plain string is kept, unlike AppCompat's action bar,
		/// which shows the styled text.
		/// </summary>
		public Java.Lang.ICharSequence TitleFormatted { set => Title = value?.ToString (); }
		public View CustomView { get; private set; }
		public bool DisplayHomeAsUp { get; private set; }
		public bool DisplayShowCustom { get; private set; }
		public bool DisplayShowHome { get; private set; } = true;
		public bool DisplayShowTitle { get; private set; } = true;
		public bool HomeButtonEnabled { get; private set; }
		public Drawable Background { get; private set; }
		public Drawable HomeAsUpIndicator { get; private set; }

		public void SetCustomView (int resId) => CustomView = LayoutInflater.From (activity).Inflate (resId, null);
		/// <summary>
		/// These setters only record the value; nothing is drawn or laid out here, as a real action
		/// bar would do.
		/// </summary>
		public void SetDisplayHomeAsUpEnabled (bool value) => DisplayHomeAsUp = value;
		public void SetDisplayShowCustomEnabled (bool value) => DisplayShowCustom = value;
		public void SetDisplayShowHomeEnabled (bool value) => DisplayShowHome = value;
		public void SetDisplayShowTitleEnabled (bool value) => DisplayShowTitle = value;
		public void SetHomeButtonEnabled (bool value) => HomeButtonEnabled = value;
		public void SetBackgroundDrawable (Drawable d) => Background = d;
		public void SetHomeAsUpIndicator (Drawable d) => HomeAsUpIndicator = d;
	}

	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		ActionBar bar;

		// Titled with the activity's label, else the app's, as on Android.
		public ActionBar SupportActionBar {
			get {
				if (bar != null) return bar;
				var label = GetType ().GetCustomAttributes (typeof (Android.App.ActivityAttribute), false) is Android.App.ActivityAttribute [] a && a.Length > 0 ? a [0].Label : null;
				string title = label;
				if (label == null || label.StartsWith ("@string/")) {
					var id = label == null ? ApplicationInfo.LabelRes : Resources.GetIdentifier (label.Substring (8), "string", PackageName);
					try { title = id == 0 ? null : GetString (id); } catch (Android.Content.Res.Resources.NotFoundException) { }
				}
				return bar = new ActionBar.Bar (this) { Title = title };
			}
		}

		internal ActionBar SupportActionBarIfAny => bar;
		internal override View FindInActionBar (int id) => bar?.CustomView?.FindViewById (id);
	}

	public class ActionBarActivity : AppCompatActivity { }
}
