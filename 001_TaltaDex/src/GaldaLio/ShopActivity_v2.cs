/*
 * Shows a two-tab screen: one tab lists shop categories for category id "3", the other lists
 * events for group id "1". OnCreate loads both lists from the "CMS" database, stores each through
 * the singleton and passes the returned key to a child list activity. Tab identifiers are the
 * localized tab titles, and TabHost_TabChanged compares against the same strings to restyle the
 * indicators. The selected tab gets bold black text and a black-tinted icon, and the other tab
 * gets normal white text and a white-tinted icon. Back navigation and opening both play configured
 * slide animations.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using TaltaDex;
using AppVociiOS;
using TaltaDex.UI;
using System.Collections.Generic;

namespace GaldaLio
{
	[Activity (Label = "ShopActivity_v2", ScreenOrientation=ScreenOrientation.Portrait)]			
	public class ShopActivity_v2 : TabActivity
	{
		/// <summary>
		/// Shared application state, used to store the loaded lists and read progress HUD texts.
		/// </summary>
		AppVociSingleton singleton = AppVociSingleton.Instance;
		/// <summary>
		/// Gives the localized tab titles, which act as both the visible labels and the TabHost tab
		/// identifiers.
		/// </summary>
		SKLocalization loc = SKLocalization.Instance;

		public override void OnBackPressed ()
		{
			// Always passes true, so a hardware back press also triggers a garbage collection.
			manageBackButtonPressed(true);
		}

		/// <summary>
		/// Finishes the default back handling first, then overrides the exit transition so it
		/// replaces the default one. When dispose is true, a full garbage collection is forced
		/// after leaving the screen.
		/// </summary>
		public void manageBackButtonPressed(bool dispose)
		{
			base.OnBackPressed();   
			if(AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
			{
				OverridePendingTransition(Resource.Animation.slideup, Resource.Animation.slidedown);
			}
			if(dispose)
			{
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Restyles both indicators after the current tab changes, whether by a click on an
		/// indicator or by code. The branch is chosen by matching e.TabId with the localized titles
		/// used in OnCreate, so a tab whose id matches neither title leaves the indicators
		/// unchanged.
		/// </summary>
		void TabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
		{
			if (e.TabId == loc.localizedString("tab1_title_shop_tab", null, null)) {
				// Logs with "3", the same category id used to load the shop list in OnCreate.
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat1Selected, "3", null);
				var txtTab1 = (TextView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.tabsText);
				txtTab1.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
				txtTab1.SetTextColor(Android.Graphics.Color.Black);
				txtTab1.SetTypeface(null,TypefaceStyle.Bold);

				var imgIcon00 = (ImageView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.tabsImage);

				// InSampleSize 2 decodes at half width and half height, so a 200x200 resource is
				// read as 100x100 before being scaled to the configured icon size.
				var options = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
				using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.shop_btn, options))
				{
					// Width and height come from configuration in dp and are converted to pixels;
					// the final true asks for filtered scaling.
					using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
					{
						// SrcAtop paints the color only over the icon's non-transparent pixels, so
						// the shape and alpha stay the same and only the color changes.
						resizedImage.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcAtop);
						imgIcon00.SetImageDrawable(resizedImage);
					}
				}						   

				imgIcon00.SetScaleType (ImageView.ScaleType.FitCenter);


				var txtTab2 = (TextView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.tabsText);
				txtTab2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
				txtTab2.SetTextColor(Android.Graphics.Color.White);
				txtTab2.SetTypeface(null,TypefaceStyle.Normal);

				var imgIcon01 = (ImageView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.tabsImage);

				var options2 = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
				using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.events_btn, options2))
				{
					using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
					{
						resizedImage.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
						imgIcon01.SetImageDrawable(resizedImage);
					}
				}
			
				imgIcon01.SetScaleType (ImageView.ScaleType.FitCenter);
	
			} else if (e.TabId == loc.localizedString("tab2_title_shop_tab", null, null)) {
				// Logs with "1", the same group id used to load the events list in OnCreate.
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventListSelected, "1", null);
				var txtTab1 = (TextView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.tabsText);
				txtTab1.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
				txtTab1.SetTextColor(Android.Graphics.Color.White);
				txtTab1.SetTypeface(null,TypefaceStyle.Normal);

				var imgIcon00 = (ImageView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.tabsImage);

				var options3 = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
				using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.shop_btn, options3))
				{
					using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
					{
						resizedImage.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
						imgIcon00.SetImageDrawable(resizedImage);
					}
				}

				imgIcon00.SetScaleType (ImageView.ScaleType.FitCenter);


				var txtTab2 = (TextView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.tabsText);
				txtTab2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
				txtTab2.SetTextColor(Android.Graphics.Color.Black);
				txtTab2.SetTypeface(null,TypefaceStyle.Bold);

				var imgIcon01 = (ImageView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.tabsImage);

				var options4 = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
				using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.events_btn, options4))
				{
					using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
					{
						resizedImage.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcAtop);
						imgIcon01.SetImageDrawable(resizedImage);
					}
				}

				imgIcon01.SetScaleType (ImageView.ScaleType.FitCenter);
			} 
		}

		/// <summary>
		/// Builds both tabs, attaches a list activity to each, applies the initial look with tab 0
		/// selected, and only then hooks click and change handlers.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate (bundle);
			// Sets the enter transition; OnBackPressed uses the matching slide pair on exit under
			// the same configuration flag.
			if(AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
			{
				OverridePendingTransition(Resource.Animation.bottomup, Resource.Animation.bottomdown);
			}

			// Must run before SetContentView, because window features cannot be requested once
			// content is set.
			RequestWindowFeature (WindowFeatures.NoTitle);
			SetContentView (Resource.Layout.tabhost);
			var tabHost = (TabHost)FindViewById (Android.Resource.Id.TabHost);
			// The localized title is the tab tag, which TabHost_TabChanged later compares against
			// e.TabId.
			TabHost.TabSpec spec0 = tabHost.NewTabSpec (loc.localizedString("tab1_title_shop_tab", null, null));
			TabHost.TabSpec spec1 = tabHost.NewTabSpec(loc.localizedString("tab2_title_shop_tab", null, null));

			DBManagerSingleton dbm = DBManagerSingleton.Instance;

			List<Com_partner_shop_category> shopCatList = Com_partner_shop_categoryDAO.getList_categoryid(dbm.getDbManager("CMS"),"3");
			// The list itself is not put in the Intent; only the string key returned by
			// storeObject is sent, and the child activity is expected to look the list up with it.
			string idshopcat = singleton.storeObject (shopCatList);
			// Title passed to the child activity as the first element of its "data" extra.
			string titleCat = "Shopping";

			// The events loaded for group "1" pass through deleteOldEvents before being stored, so
			// the events tab receives the list as that call returns it.
			List<Com_partner_event_mobile> events = AppVociSingleton.Instance.deleteOldEvents(Com_partner_event_mobileDAO.getList_id_gruppo(dbm.getDbManager("CMS"),"1"));
			string idEvento = singleton.storeObject(events);
			string titleEvent = "Shopping";

			// Inflated without attaching to the TabWidget (false), because SetIndicator adds the
			// view itself.
			var tab = LayoutInflater.From(this).Inflate(Resource.Layout.tab, tabHost.TabWidget, false);
			var valueTab1 = tab.FindViewById<TextView>(Resource.Id.tabsText);
			valueTab1.Text = loc.localizedString("tab1_title_shop_tab", null, null);

			var icon = tab.FindViewById<ImageView>(Resource.Id.tabsImage);

			spec0.SetIndicator(tab);
			// Order matters: the child activity receives the title at index 0 and the storage key
			// at index 1.
			List<string> datalisttab1 = new List<string>();
			datalisttab1.Add(titleCat);
			datalisttab1.Add(idshopcat);

			Intent listposInten = new Intent(this, typeof(ListActivity_v4));
			listposInten.PutStringArrayListExtra ("data", datalisttab1);
			spec0.SetContent (listposInten); 

			var tab2 = LayoutInflater.From(this).Inflate(Resource.Layout.tab, tabHost.TabWidget, false);
			var valueTab2 = tab2.FindViewById<TextView>(Resource.Id.tabsText);
			valueTab2.Text = loc.localizedString("tab2_title_shop_tab", null, null);

			var icon2 = tab2.FindViewById<ImageView>(Resource.Id.tabsImage);

			spec1.SetIndicator(tab2);
			List<string> datalisttab2 = new List<string>();
			datalisttab2.Add(titleEvent);
			datalisttab2.Add(idEvento);
			Intent listevInten = new Intent(this, typeof(ListEventsActivity_v2));
			listevInten.PutStringArrayListExtra ("data", datalisttab2);
			spec1.SetContent (listevInten); 

			// Tab 0 is added first and becomes the current tab, which is why the styling below
			// marks the shop tab as selected.
			tabHost.AddTab(spec0);
			tabHost.AddTab(spec1);

			// Paints the host's first child, the whole host and both indicators with the same
			// configured action bar color.
			tabHost.GetChildAt(0).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
			tabHost.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
			tabHost.TabWidget.GetChildAt(0).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
			tabHost.TabWidget.GetChildAt(1).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));

			//set text and icon inside current tab
			valueTab1.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
			valueTab1.SetTextColor(Android.Graphics.Color.Black);
			valueTab1.SetTypeface(null,TypefaceStyle.Bold);

			var options = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
			using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.shop_btn, options))
			{
				using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
				{
					resizedImage.SetColorFilter(Android.Graphics.Color.Black, PorterDuff.Mode.SrcAtop);
					icon.SetImageDrawable(resizedImage);
				}
			}

			icon.SetScaleType (ImageView.ScaleType.FitCenter);


			//set text and icon inside other tabs
			valueTab2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
			valueTab2.SetTextColor(Android.Graphics.Color.White);
			valueTab2.SetTypeface(null,TypefaceStyle.Normal);

			var options2 = new BitmapFactory.Options { InPurgeable = true, InInputShareable = true, InSampleSize = 2 };
			using (var bitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.events_btn, options2))
			{
				using (Drawable resizedImage = new BitmapDrawable(Resources, Bitmap.CreateScaledBitmap(bitmap, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"),AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
				{
					resizedImage.SetColorFilter(Android.Graphics.Color.White, PorterDuff.Mode.SrcAtop);
					icon2.SetImageDrawable(resizedImage);
				}
			}

			icon2.SetScaleType (ImageView.ScaleType.FitCenter);



			// Clicks are handled on the indicator view. The HUD is shown only when the tab
			// actually changes, so tapping the tab that is already current does nothing.
			tabHost.TabWidget.GetChildAt(0).Click += (sender, e) => { 
				if (tabHost.CurrentTab == 1)
				{
					// Rebinds the shared HUD to this activity before showing it, so it is
					// displayed in the current window.
					SKProgressHud.SharedInstance.ChangeContext(this);
					SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message,true);
					// Setting CurrentTab raises TabChanged, which restyles both indicators.
					tabHost.CurrentTab = 0;
				}
			};
			// Mirror of the first click handler for the events tab.
			tabHost.TabWidget.GetChildAt(1).Click += (sender, e) => { 
				if (tabHost.CurrentTab == 0)
				{
					SKProgressHud.SharedInstance.ChangeContext(this);
					SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message,true);
					tabHost.CurrentTab = 1;
				}
			};

			// Attached last, after the tabs are added and styled, so adding the tabs in OnCreate
			// does not run the handler.
			tabHost.TabChanged += TabHost_TabChanged;
		}
	}
}
