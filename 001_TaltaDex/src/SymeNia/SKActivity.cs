/*
 * Base activity that sets up process-wide helpers once, creates a per-activity logger, rebinds the
 * shared progress HUD to whichever activity resumes, and reports foreground or background status
 * to the location manager. Subclasses can override the two virtual hooks to change setup or HUD
 * binding.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Android.Support.V7.App;
using Java.Util;


namespace SymeNia {
	[Android.App.Activity (Label = "SKActivity")]			
	public class SKActivity : AppCompatActivity {
		/// <summary>
		/// Static, so it is shared by every subclass: the shared constants and HUD instances are
		/// initialized by the first activity created and not again in the process.
		/// </summary>
		protected static bool initialContextIsCreated;

		protected TaltaDex.SKLog log;
		protected bool isVisible;


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			createInitalContext ();

			log = new TaltaDex.SKLog(this);
		}
		protected override void OnNewIntent (Intent intent) {
			base.OnNewIntent (intent);
			// Replaces the stored intent so later reads of Intent see the newest one.
			this.Intent = intent;
		}

		protected virtual void createInitalContext(){
			if (!initialContextIsCreated) {
				TaltaDex.Helpers.SKCostants.initSharedInstance (this);
				TaltaDex.UI.SKAndroidProgressHud.initSharedInstance(this);
				initialContextIsCreated=true;
			}
		}
		protected virtual void changeHudContext(){
			TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext (this);
		}
		protected override void OnResume ()
		{
			base.OnResume ();

			changeHudContext ();

			isVisible=true;
			SKDroidLocationManager.setAppBackgroundStatus (false);
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			isVisible = false;
		}
		protected override void OnUserLeaveHint ()
		{
			base.OnUserLeaveHint ();
			SKDroidLocationManager.setAppBackgroundStatus (true);
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
		}
	}
}
