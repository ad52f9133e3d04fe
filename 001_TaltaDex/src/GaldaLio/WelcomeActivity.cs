/*
 * Portrait-only credits screen. On creation it logs a CreditsSelected operation, shows the credits
 * layout, and styles the support action bar with colors read from configuration, a custom logo
 * view and an optional back arrow. The options menu offers a tinted map button, and both that
 * button and a tappable info icon in the footer simply go back. Exceptions in menu handling go to
 * SKAndroidHelper, and leaving the screen triggers a full garbage collection.
 */
using System;
using SymeNia;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

using AppVociiOS;
using TaltaDex;
using Android.Content.PM;

namespace GaldaLio {
	[Activity (Label = "WelcomeActivity", Theme="@style/CustomActionBarTheme", ScreenOrientation=ScreenOrientation.Portrait)]
	public class WelcomeActivity : AppVociBaseActivity {

		Android.Views.IMenu menu;
		SKLocalization loc = SKLocalization.Instance;

		// Action Bar Code
		public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
		{

			// Returns true even if inflating or tinting fails, so the menu is still shown with
			// whatever was added.
			try {

				this.MenuInflater.Inflate(Resource.Menu.credits_menu_1, menu);

				var item = menu.FindItem(Resource.Id.menu_item_map);

				// The drawable wrapper is disposed once the tinted icon is set. SrcAtop paints the
				// configured color only over the icon's drawn pixels.
				using (var drawable = this.Resources.GetDrawable(Resource.Drawable.map))
				{       
					drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
					item.SetIcon(drawable);
				}


				this.SupportActionBar.SetDisplayHomeAsUpEnabled(false);	
				this.SupportActionBar.SetHomeButtonEnabled(false);
				this.SupportActionBar.SetDisplayShowHomeEnabled(false);

			}
			catch (Exception ex)
			{
				SKAndroidHelper.manageException(ex, this, true);
			}

			return true;

		}

		public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
		{

			try {

				// The map item does not open a map; it behaves like the back button.
				if (item.ItemId == Resource.Id.menu_item_map)
				{
					OnBackPressed();
					return true;
				}

			}
			catch (Exception ex)
			{
				SKAndroidHelper.manageException(ex, this, true);
			}
				
			return base.OnOptionsItemSelected(item);

		}

		public override void OnLowMemory() {
			base.OnLowMemory();
		}

		public override void OnBackPressed() {
			base.OnBackPressed();
			// Runs only after the base back handling has completed.
			GC.Collect ();
		}

		protected override void OnCreate (Bundle bundle) {
			base.OnCreate (bundle);

			//scelta per gestire il primavista
			if (isCreateInterrupted) {
				//esci dall'attivita'
				return;
			}

			// Logged before the layout is set, with no extra data in the two remaining arguments.
			AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.CreditsSelected, null, null);

			//passa alla visualizzazione del layout
			SetContentView (Resource.Layout.credits);

			var footer = FindViewById<LinearLayout>(Resource.Id.footer);

			Android.Support.V7.App.ActionBar acBar = SupportActionBar;

			StateListDrawable drawable = new StateListDrawable();
			drawable.AddState(new int[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { }, new ColorDrawable(Color.Transparent));

			footer.SetBackgroundResource(Resource.Drawable.ap_default_color_normal);

			//backbutton
			using (var backArrow = this.Resources.GetDrawable(Resource.Drawable.abc_ic_ab_back_holo_light_am))
			{
				backArrow.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
				acBar.SetHomeAsUpIndicator(backArrow);
			}
				
			// A custom view replaces the title text in the action bar.
			acBar.SetCustomView(Resource.Layout.actionbar_icon);
			acBar.SetDisplayShowTitleEnabled(false);
			acBar.SetDisplayShowCustomEnabled(true);

			ImageView logosolbeza = FindViewById<ImageView> (Resource.Id.imageView1);
			logosolbeza.SetImageResource (Resource.Drawable.logo);

			acBar.SetBackgroundDrawable(new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background")));

			//icona scelta impostazioni
			View backcontainer = new View(this);


			//bottone indietro corretto
			if (AppVociSingleton.getBooleanFromConfiguration ("listscreen2_actionbar_backbutton")) {
				acBar.SetDisplayHomeAsUpEnabled (true);
			}

			//posizione sotto dati riservatezza
			ImageView info = new ImageView(this);
			// The info icon is stretched with FitXy and appended to the footer, and tapping it
			// leaves the screen.
			info.SetImageResource (Resource.Drawable.info);
			info.SetScaleType (ImageView.ScaleType.FitXy);
			info.Clickable = true;
			info.Click += delegate(object s, EventArgs e) {
				this.OnBackPressed();
			};

			footer.AddView(info);

		}
	}

}
