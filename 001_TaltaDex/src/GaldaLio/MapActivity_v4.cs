/*
 * Shows a list of shops or events, handed over through a stored-object key, as pins on a Google
 * map, and lets the user switch the pin group, change the map type and open details or directions
 * from a pin. OnCreate reads the list, starts location tracking and requests the map, and
 * OnMapReady then builds the pins with createPins and frames them with viewAllPins. Tapping an
 * info window turns the marker's numeric id, less markerIdOffset, into an index into the current
 * shop or event list, then offers detail or directions in a dialog. Choosing a group in the
 * pinmark dialog reloads the lists from the database on a worker thread and posts the pin rebuild
 * and camera move back to the UI thread. On API levels below 21 each dialog is recolored after
 * Show by finding the platform dialog's internal views and applying colors read from
 * configuration.
 */
using System;
using Android.App;
using Android.Runtime;
using Android.Content;
using Android.Content.Res;
using Android.Locations;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Support.V7.App;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Gms.Common;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using System.Linq;
using System.Text.RegularExpressions;
using Android.Net;
using async = System.Threading.Tasks;
using TaltaDex;
using SymeNia;
using AppVociiOS;
using AlertDialog = Android.App.AlertDialog;


namespace GaldaLio
{
	/// <summary>
	/// The activity is locked to portrait and uses the custom action bar theme, so the map layout
	/// and the dialog sizes computed in HandlePinmarkButton only ever see a portrait screen.
	/// </summary>
	[Activity (Label = "MapActivity",Theme = "@style/CustomActionBarTheme",ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]			
    public class MapActivity_v4 : AppVociBaseActivity , IOnMapReadyCallback, ILocationListener, GoogleMap.IOnInfoWindowClickListener{
		
		public const string navigationbar_title_eventi = "Eventi";
		/// <summary>
		/// Shared application singleton. goToDetail uses it to store the chosen record and obtain
		/// the key that the detail activity receives.
		/// </summary>
		AppVociSingleton singleton			= AppVociSingleton.Instance;
		/// <summary>
		/// Localization source for every dialog title and label shown by this screen.
		/// </summary>
		SKLocalization loc = SKLocalization.Instance;
		/// <summary>
		/// Shops currently pinned. OnCreate fills it from the stored object, and
		/// refreshListOfPinmarks replaces it wholesale. Info-window taps and goToDetail index into
		/// it with the marker-derived index whenever category_id is not "5".
		/// </summary>
		List<TaltaDex.Com_partner_shop_mobile> mobiles				= new List<TaltaDex.Com_partner_shop_mobile>();
		/// <summary>
		/// Events currently pinned. This list is read instead of mobiles whenever category_id is
		/// "5". Like mobiles, it is replaced rather than edited when the pin group changes.
		/// </summary>
		List<TaltaDex.Com_partner_event_mobile> events		= new List<TaltaDex.Com_partner_event_mobile>();
		/// <summary>
		/// Options for the pins placed by the last createPins call, in the order they were added.
		/// viewAllPins reads their positions to frame the camera. The count also feeds
		/// markerIdOffset on the next rebuild.
		/// </summary>
		List<MarkerOptions> markers							= new List<MarkerOptions>();
		/// <summary>
		/// Null until OnMapReady delivers the map. OnBackPressed sets it back to null. Every method
		/// that touches it assumes the map is ready.
		/// </summary>
		GoogleMap mMap;
		/// <summary>
		/// Created in initializeLocationManager. setUpMap and OnPause both dereference it, so
		/// initializeLocationManager has to run first.
		/// </summary>
		LocationManager locMgr;
		/// <summary>
		/// Seeded from the last known fix in setUpMap and overwritten by each OnLocationChanged
		/// call. viewAllPins includes it in the camera bounds when it is not null.
		/// </summary>
		Location currentLocation;
		/// <summary>
		/// Starts as the GPS provider. It is replaced by the first fine-accuracy enabled provider,
		/// or by the passive one, when GPS is off.
		/// </summary>
		string locationProvider;
		/// <summary>
		/// Pin group of the current lists. OnCreate uses "5" for an event list and otherwise takes
		/// the first shop's id_gruppo. It picks the pin icon in createPins and decides shop or
		/// event in OnInfoWindowClick and goToDetail.
		/// </summary>
		string category_id;
		/// <summary>
		/// The pin-group dialog, built on first use in HandlePinmarkButton and then reused, so its
		/// rows reflect the singleton's item lists as they were at that moment.
		/// </summary>
		private AlertDialog alertForPinmarks;
	
		AppVociSingleton classe				= new AppVociSingleton();

        private int maxNumberOfPinmarks = 50;
        /// <summary>
        /// Number of markers created by earlier createPins calls, added before each rebuild. For
        /// example, a first build of 3 pins gives ids m0 to m2 with offset 0; after a rebuild with
        /// 2 pins the offset is 3, the new ids are m3 and m4, and a tap on m4 yields index 4 - 3 =
        /// 1.
        /// </summary>
        private int markerIdOffset = 0;
        /// <summary>
        /// Index of the row last chosen in the pin-group dialog, or -1 before any choice.
        /// </summary>
        public int rowSelectedForAlertPinmarks = -1;

        /// <summary>
        /// Copies of the single shop or event the map was opened with when
        /// AppVociSingleton.Instance.mapFromDetail is set. At most one of the two is filled in
        /// OnCreate. OnInfoWindowClick compares taps against it.
        /// </summary>
        private TaltaDex.Com_partner_shop_mobile oldShopFromDetail = null;
        private TaltaDex.Com_partner_event_mobile oldEventFromDetail = null;
        /// <summary>
        /// Record behind the last tapped info window. Each tap resets both fields, then sets one of
        /// them according to category_id.
        /// </summary>
        private TaltaDex.Com_partner_shop_mobile selectedShop;
        private TaltaDex.Com_partner_event_mobile selectedEvent;

        /// <summary>
        /// Action bar items found after inflation. They are kept so their icons can be tinted. The
        /// pinmark item stays null when the menu without pinmarks is used.
        /// </summary>
        private IMenuItem showOptionsMapType_item = null;
        private IMenuItem showOptionsPinmarks_item = null;

        /**
        * OPTIONS MENU
        */

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Builds the action bar menu only when Google Play services reports success.
            // Otherwise, or after an exception, the method still returns true with nothing
            // inflated.
            try
            {
                int resultCode = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(this);
                if (resultCode == ConnectionResult.Success)
                {
                    // alertBuilderReady decides whether the pin-group dialog can be offered.
                    // Without it, the menu resource that has only the map-type item is inflated.
                    if (AppVociSingleton.Instance.alertBuilderReady)
                    {
                        this.MenuInflater.Inflate(Resource.Menu.map, menu);
                        this.showOptionsPinmarks_item = menu.FindItem(Resource.Id.showOptionsPinmarks);
                        this.showOptionsMapType_item = menu.FindItem(Resource.Id.showOptionsMapType);

                    }
                    else
                    {
                        this.MenuInflater.Inflate(Resource.Menu.map_noPinmarks, menu);
                        this.showOptionsMapType_item = menu.FindItem(Resource.Id.showOptionsMapType);
                    }
                    // The type-button icon is tinted with the configured color in SrcAtop mode, so
                    // only its opaque pixels take the color. The result is then set on the menu
                    // item.
                    using (Drawable typeButtonImg = this.Resources.GetDrawable(Resource.Drawable.mapscreen_typebutton))
                    {
                        typeButtonImg.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_actionbar_typebutton_color"), PorterDuff.Mode.SrcAtop);
                        this.showOptionsMapType_item.SetIcon(typeButtonImg);
                    }
                    // The pinmark icon is tinted only when that item was inflated and found, which
                    // happens only in the alertBuilderReady branch.
                    if (AppVociSingleton.Instance.alertBuilderReady && this.showOptionsPinmarks_item != null)
                    {
                        using (Drawable pinmarkButtonImg = this.Resources.GetDrawable(Resource.Drawable.mapscreen_pinmarkbutton))
                        {
                            pinmarkButtonImg.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_actionbar_pinmarkbutton_color"), PorterDuff.Mode.SrcAtop);
                            this.showOptionsPinmarks_item.SetIcon(pinmarkButtonImg);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
            // Returning true makes the menu display, even when the inflation above was skipped or
            // failed.
            return true;
        }

        /**
        * MAP
        */

        public void OnMapReady(GoogleMap googleMap)
        {
            // Map callback requested by setUpMap through GetMapAsync. Pins must be created before
            // viewAllPins runs, because viewAllPins frames the markers list that createPins fills.
            try
            {
                mMap = googleMap;
                // Each map opens in normal mode with the my-location layer turned on. The type can
                // later be changed through HandleTypeButton.
                mMap.MapType = GoogleMap.MapTypeNormal;
                mMap.MyLocationEnabled = true;
                createPins();
                // viewAllPins is async and not awaited here. Its camera move happens after its
                // internal 400 ms delay, while the rest of this method continues at once.
                viewAllPins();
                // Marker taps animate to the pin and open its info window. Taps on the info window
                // come back to OnInfoWindowClick through this activity's listener.
                mMap.MarkerClick += mMap_MarkerClick;
                mMap.SetOnInfoWindowClickListener(this);
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }

        protected override void OnPause()
        {
            try
            {
                // Location updates registered in initializeLocationManager are removed when the
                // activity pauses. A null locMgr would throw here, and the catch hands that
                // exception to manageException.
                base.OnPause();
                locMgr.RemoveUpdates(this);
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }
			
		public void OnLocationChanged (Location location)
		{
			// Only the stored fix changes here. The camera does not move; the new fix is used the
			// next time viewAllPins runs.
			currentLocation = location;
		}


		/// <summary>
		/// Provider and status changes are ignored. Only OnLocationChanged affects this screen.
		/// </summary>
		public void OnProviderDisabled (string provider){}


		public void OnProviderEnabled (string provider){}


        public void OnStatusChanged(string provider, [GeneratedEnum] Availability status, Bundle extras) { }

        /**
        * OPTIONS MENU
        */
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Routes action bar taps: the home arrow acts like the back button, and the two menu
            // items open the pin-group dialog or the map-type dialog.
            try
            {
				switch (item.ItemId) {
				    case Android.Resource.Id.Home:
					    OnBackPressed();
					    return true;
				    case Resource.Id.showOptionsPinmarks:
					    HandlePinmarkButton();
					    return true;
				    case Resource.Id.showOptionsMapType:
					    HandleTypeButton();
					    return true;
				    default:
					    break;
				}
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
			// Reached for unhandled item ids, and also when a handler threw and the catch logged
			// it.
			return base.OnOptionsItemSelected(item);

			
		}

        /**
        * OS BUTTON
        */
        public override void OnBackPressed()
        {
			// After the base back handling, the slide-out animation is applied when configured.
			// The map reference is then dropped and a garbage collection is forced.
			base.OnBackPressed();
			if (AppVociSingleton.getBooleanFromConfiguration("animation_slide")){
		      	OverridePendingTransition(Resource.Animation.slide_push_right_in, Resource.Animation.slide_push_right_out);
			}
			mMap = null;
			System.GC.Collect();
		}

        /**
        * TAP SUL PIN
        */
        public void OnInfoWindowClick (Marker marker)
        {
            try
            {
                // Takes the first run of digits in the marker id. For example, "m12" gives 12. An
                // id without digits makes int.Parse throw, and the outer catch handles it.
                int markerID = int.Parse(Regex.Match(marker.Id, @"\d+").Value);
                // Removes the count of markers from earlier builds, giving a zero-based index into
                // the current list. For example, with offset 3, a marker id of 5 gives index 2.
                int realMarkerID = markerID - this.markerIdOffset;


                // Both selections are cleared first, so the detail-origin checks below see only
                // the record behind this tap.
                this.selectedShop = null;
                this.selectedEvent = null;
                // Category "5" marks an event list, so the index is read from events. Every other
                // category reads mobiles.
                if (this.category_id != "5")
                {
                    this.selectedShop = this.mobiles[realMarkerID];
                }
                else
                {
                    this.selectedEvent = this.events[realMarkerID];
                }

                // When the map was not opened from a detail screen, every tap offers the same two
                // choices: open the detail, or get directions.
                if (!AppVociSingleton.Instance.mapFromDetail)
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                    builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                    // Row 0 opens the detail for the computed index. Any other row opens the
                    // directions dialog for this marker.
                    builder.SetItems(labels, (sender, args) =>
                    {
                        if (args.Which == 0)
                        {
                            goToDetail(realMarkerID);
                        }
                        else
                        {
                            this.showAlertForDirections(marker);
                        }
                    });
                    AlertDialog d = builder.Create();
                    // The dialog is shown before styling, because its window views are built when
                    // it is shown and the lookups below need them.
                    d.Show();
                    //color-town for old version
                    if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                    {
                        // The framework's own dialog view ids are resolved by name. A name that is
                        // not found gives 0, which makes FindViewById return null.
                        Android.Content.Res.Resources mResources = d.Context.Resources;
                        int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                        LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("topPanel", "id", "android");
                        LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                        View div1 = d.Window.DecorView.FindViewById<View>(idres);
                        idres = mResources.GetIdentifier("titleDivider", "id", "android");
                        View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                        idres = mResources.GetIdentifier("title_template", "id", "android");
                        LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("icon", "id", "android");
                        ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                        idres = mResources.GetIdentifier("alertTitle", "id", "android");
                        TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                        idres = mResources.GetIdentifier("contentPanel", "id", "android");
                        LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("scrollView", "id", "android");
                        ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                        idres = mResources.GetIdentifier("message", "id", "android");
                        TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                        idres = mResources.GetIdentifier("customPanel", "id", "android");
                        FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                        idres = mResources.GetIdentifier("custom", "id", "android");
                        FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                        idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                        LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                        LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("button1", "id", "android");
                        Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                        idres = mResources.GetIdentifier("button2", "id", "android");
                        Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                        idres = mResources.GetIdentifier("button3", "id", "android");
                        Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                        // If a looked-up view is missing, this call throws. The outer catch then
                        // logs it, and the already shown dialog keeps its default look.
                        parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                        toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                        titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                        titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                        titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                        titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                        contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                        // The list divider color and height both come from configuration.
                        using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                        {
                            d.ListView.Divider = divider1;
                        }
                        d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                    }
                }
                else//arriva da dettaglio
                {
                    // Opened from detail without a copied record. The tap behaves like the normal
                    // case, with the detail and directions choices.
                    if (this.oldShopFromDetail == null && this.oldEventFromDetail == null)
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                        builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                        builder.SetItems(labels, (sender, args) =>
                        {
                            if (args.Which == 0)
                            {
                                goToDetail(realMarkerID);
                            }
                            else
                            {
                                this.showAlertForDirections(marker);
                            }
                        });
                        AlertDialog d = builder.Create();
                        d.Show();
                        //color-town for old version
                        if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                        {
                            Android.Content.Res.Resources mResources = d.Context.Resources;
                            int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                            LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("topPanel", "id", "android");
                            LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                            View div1 = d.Window.DecorView.FindViewById<View>(idres);
                            idres = mResources.GetIdentifier("titleDivider", "id", "android");
                            View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                            idres = mResources.GetIdentifier("title_template", "id", "android");
                            LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("icon", "id", "android");
                            ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                            idres = mResources.GetIdentifier("alertTitle", "id", "android");
                            TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                            idres = mResources.GetIdentifier("contentPanel", "id", "android");
                            LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("scrollView", "id", "android");
                            ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                            idres = mResources.GetIdentifier("message", "id", "android");
                            TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                            idres = mResources.GetIdentifier("customPanel", "id", "android");
                            FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                            idres = mResources.GetIdentifier("custom", "id", "android");
                            FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                            idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                            LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                            LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("button1", "id", "android");
                            Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                            idres = mResources.GetIdentifier("button2", "id", "android");
                            Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                            idres = mResources.GetIdentifier("button3", "id", "android");
                            Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                            parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                            toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                            titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                            titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                            titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                            titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                            contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                            using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                            {
                                d.ListView.Divider = divider1;
                            }
                            d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                        }
                    }
                    else if (this.oldShopFromDetail != null)
                    {
                        // A null selectedShop means this tap resolved to an event, for example
                        // after the pin group was switched to "5", so the normal two-choice dialog
                        // is shown.
                        if (this.selectedShop == null)
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                            builder.SetItems(labels, (sender, args) =>
                            {
                                if (args.Which == 0)
                                {
                                    goToDetail(realMarkerID);
                                }
                                else
                                {
                                    this.showAlertForDirections(marker);
                                }
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            //color-town for old version
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                                {
                                    d.ListView.Divider = divider1;
                                }
                                d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                            }
                        }
                        else if (this.oldShopFromDetail.id == this.selectedShop.id)
                        {
                            // The tapped shop has the same id as the shop the map was opened from.
                            // Instead of offering to reopen that detail, a dialog with only OK for
                            // directions and a cancel button is shown.
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_noinfo_title"));
                            // OK moves straight on to the driving or walking choice for this
                            // marker.
                            builder.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
                            {
                                this.showAlertForDirections(marker);
                            });
                            // Cancel only closes the dialog.
                            builder.SetNegativeButton(loc.localizedString("alert_click_window_annotation_noinfo_cancel"), (sender_dialog, args_dialog) =>
                            {
                                return;
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            // Same platform-view recoloring as in the other dialogs. This dialog
                            // has buttons instead of a list, so the button panel is colored and no
                            // divider is set.
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                // The button panel gets a fixed literal color instead of a
                                // configuration key.
                                buttonpaneldialog.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                            }
                        }
                        else
                        {
                            // A shop other than the one the map came from, so the normal detail
                            // and directions choices apply.
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                            builder.SetItems(labels, (sender, args) =>
                            {
                                if (args.Which == 0)
                                {
                                    goToDetail(realMarkerID);
                                }
                                else
                                {
                                    this.showAlertForDirections(marker);
                                }
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            //color-town for old version
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                                {
                                    d.ListView.Divider = divider1;
                                }
                                d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                            }
                        }
                    }

                    // OnCreate fills at most one of the two copies, so when the shop branch above
                    // ran, this check is false and each tap shows exactly one dialog.
                    if (this.oldEventFromDetail != null)
                    {
                        // A null selectedEvent means the tap resolved to a shop, for example after
                        // switching to a shop group, so both choices are offered.
                        if (this.selectedEvent == null)
                        {
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                            builder.SetItems(labels, (sender, args) =>
                            {
                                if (args.Which == 0)
                                {
                                    goToDetail(realMarkerID);
                                }
                                else
                                {
                                    this.showAlertForDirections(marker);
                                }
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            //color-town for old version
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                                {
                                    d.ListView.Divider = divider1;
                                }
                                d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                            }
                        }
                        else if (this.oldEventFromDetail.id == this.selectedEvent.id)
                        {
                            // The tapped event matches the event the map was opened from, so only
                            // directions or cancel are offered, mirroring the shop case.
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_noinfo_title"));
                            builder.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
                            {
                                this.showAlertForDirections(marker);
                            });
                            builder.SetNegativeButton(loc.localizedString("alert_click_window_annotation_noinfo_cancel"), (sender_dialog, args_dialog) =>
                            {
                                return;
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            // Button-panel variant of the recoloring, as in the matching shop
                            // branch.
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                buttonpaneldialog.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                            }
                        }
                        else
                        {
                            // A different event from the one the map came from, so both choices
                            // are shown.
                            AlertDialog.Builder builder = new AlertDialog.Builder(this);
                            string[] labels = {
                        loc.localizedString("alert_click_window_annotation_label1"),
                        loc.localizedString("alert_click_window_annotation_label2")
                    };
                            builder.SetTitle(loc.localizedString("alert_click_window_annotation_title"));
                            builder.SetItems(labels, (sender, args) =>
                            {
                                if (args.Which == 0)
                                {
                                    goToDetail(realMarkerID);
                                }
                                else
                                {
                                    this.showAlertForDirections(marker);
                                }
                            });
                            AlertDialog d = builder.Create();
                            d.Show();
                            //color-town for old version
                            if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                            {
                                Android.Content.Res.Resources mResources = d.Context.Resources;
                                int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                                View div1 = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("titleDivider", "id", "android");
                                View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                                idres = mResources.GetIdentifier("title_template", "id", "android");
                                LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("icon", "id", "android");
                                ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                                idres = mResources.GetIdentifier("alertTitle", "id", "android");
                                TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                                idres = mResources.GetIdentifier("message", "id", "android");
                                TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                                idres = mResources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("custom", "id", "android");
                                FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                                idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                                idres = mResources.GetIdentifier("button1", "id", "android");
                                Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button2", "id", "android");
                                Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                                idres = mResources.GetIdentifier("button3", "id", "android");
                                Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                                parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                                {
                                    d.ListView.Divider = divider1;
                                }
                                d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }

        protected override void OnResume()
        {
            // Moves the shared progress HUD to this activity and hides it. This closes the HUD
            // that goToDetail or the pin-group choice showed, once this screen is back in front.
            TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext(this);
            TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
            // Clears the flag that goToDetail sets before it opens a detail screen.
            AppVociSingleton.Instance.detailFromMap = false;
            base.OnResume();
        }

        // Handle the pinmark button item click
        public void HandlePinmarkButton()
        {
            try
            {
                // Without alertBuilderReady there is nothing to list, so the button does nothing.
                if (AppVociSingleton.Instance.alertBuilderReady)
                {
                    // The dialog is built only once. Later taps reuse it and skip the builder.
                    if (alertForPinmarks == null)
                    {
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetTitle(loc.localizedString("alert_typepinkmark_title"));
                        // Rows come from itemsForAlertPinmarks, colored by colorsForAlertPinmarks,
                        // and are drawn with the platform simple list item layout.
                        builder.SetAdapter(new AlertPinmarksAdapter(this, Android.Resource.Layout.SimpleListItem1, AppVociSingleton.Instance.itemsForAlertPinmarks, AppVociSingleton.Instance.colorsForAlertPinmarks), (sender, args) =>
                        {

                            // The tapped row index is also the index into
                            // listParametersForAlertPinmarks, so that list has to stay in the same
                            // order as itemsForAlertPinmarks.
                            ParametersForAlertPinmarks parameters = AppVociSingleton.Instance.listParametersForAlertPinmarks[args.Which];
                            // Shows the progress HUD before the reload starts.
                            // refreshListOfPinmarks hides it once the reload finishes, whether
                            // pins were found or not.
                            RunOnUiThread(() =>
                            {
                                TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
                            });
                            rowSelectedForAlertPinmarks = args.Which;
                            // Reloads the pins for the chosen group and subgroup. It returns at
                            // its first await, while the database work runs in the background.
                            refreshListOfPinmarks(parameters.id_gruppo, parameters.id_subgruppo);
                        });
                        // This runs on the UI thread, because it is reached from a menu tap.
                        // RunOnUiThread therefore executes at once, and alertForPinmarks is set
                        // before Show below.
                        RunOnUiThread(() => alertForPinmarks = builder.Create());
                    }
                    alertForPinmarks.Show();
                    var screenSize = SymeNia.SKAndroidHelper.getScreenSize(this);

                    // The dialog window is set to 95% of the screen width and 60% of its height,
                    // truncated to whole pixels. For example, a 1080 by 1920 screen gives 1026 by
                    // 1152.
                    int width = (int)(screenSize.X * 0.95);
                    int height = (int)(screenSize.Y * 0.6);
                    alertForPinmarks.Window.SetLayout(width, height);
                    //color-town for old version
                    if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                    {
                        Android.Content.Res.Resources mResources = alertForPinmarks.Context.Resources;
                        int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                        LinearLayout parentpaneldialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("topPanel", "id", "android");
                        LinearLayout toppaneldialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                        View div1 = alertForPinmarks.Window.DecorView.FindViewById<View>(idres);
                        idres = mResources.GetIdentifier("titleDivider", "id", "android");
                        View titleDividerdialog = alertForPinmarks.Window.DecorView.FindViewById<View>(idres);
                        idres = mResources.GetIdentifier("title_template", "id", "android");
                        LinearLayout titlepaneldialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("icon", "id", "android");
                        ImageView icondialog = alertForPinmarks.Window.DecorView.FindViewById<ImageView>(idres);
                        idres = mResources.GetIdentifier("alertTitle", "id", "android");
                        TextView titledialog = alertForPinmarks.Window.DecorView.FindViewById<TextView>(idres);
                        idres = mResources.GetIdentifier("contentPanel", "id", "android");
                        LinearLayout contentpaneldialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("scrollView", "id", "android");
                        ScrollView scrollviewdialog = alertForPinmarks.Window.DecorView.FindViewById<ScrollView>(idres);
                        idres = mResources.GetIdentifier("message", "id", "android");
                        TextView messagedialog = alertForPinmarks.Window.DecorView.FindViewById<TextView>(idres);
                        idres = mResources.GetIdentifier("customPanel", "id", "android");
                        FrameLayout custompaneldialog = alertForPinmarks.Window.DecorView.FindViewById<FrameLayout>(idres);
                        idres = mResources.GetIdentifier("custom", "id", "android");
                        FrameLayout customdialog = alertForPinmarks.Window.DecorView.FindViewById<FrameLayout>(idres);
                        idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                        LinearLayout buttonpaneldialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                        LinearLayout buttonbardialog = alertForPinmarks.Window.DecorView.FindViewById<LinearLayout>(idres);
                        idres = mResources.GetIdentifier("button1", "id", "android");
                        Button btn1 = alertForPinmarks.Window.DecorView.FindViewById<Button>(idres);
                        idres = mResources.GetIdentifier("button2", "id", "android");
                        Button btn2 = alertForPinmarks.Window.DecorView.FindViewById<Button>(idres);
                        idres = mResources.GetIdentifier("button3", "id", "android");
                        Button btn3 = alertForPinmarks.Window.DecorView.FindViewById<Button>(idres);
                        parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                        toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                        titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                        titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                        titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                        titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                        contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                        // The divider here is created on each showing of the cached dialog, with
                        // the configured color and height.
                        alertForPinmarks.ListView.Divider = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider"));
                        alertForPinmarks.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                    }

                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }


		// Handle the type button item click
		public void HandleTypeButton()
		{
			try {
				// Offers four map types, in the order Normal, Hybrid, Satellite and Terrain.
				AlertDialog.Builder builder = new AlertDialog.Builder(this);
                string[] labels = {
                    loc.localizedString("alert_typemap_label1"),
                    loc.localizedString("alert_typemap_label2"),
                    loc.localizedString("alert_typemap_label3"),
                    loc.localizedString("alert_typemap_label4")
                };
                builder.SetTitle(loc.localizedString("alert_typemap_title"));
                builder.SetItems(labels, (sender, args) =>
                {
                    // The row index maps directly to the type. Any other index leaves the map
                    // unchanged.
                    switch (args.Which)
                    {
                        case 0:
                            mMap.MapType = GoogleMap.MapTypeNormal;
                            break;
                        case 1:
                            mMap.MapType = GoogleMap.MapTypeHybrid;
                            break;
                        case 2:
                            mMap.MapType = GoogleMap.MapTypeSatellite;
                            break;
                        case 3:
                            mMap.MapType = GoogleMap.MapTypeTerrain;
                            break;
                    }
                });
                AlertDialog d = builder.Create();
                // Shown before the platform-view recoloring, for the same reason as in the other
                // dialogs.
                d.Show();
                //color-town for old version
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    Android.Content.Res.Resources mResources = d.Context.Resources;
                    int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                    View div1 = d.Window.DecorView.FindViewById<View>(idres);
                    idres = mResources.GetIdentifier("titleDivider", "id", "android");
                    View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                    idres = mResources.GetIdentifier("title_template", "id", "android");
                    LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("icon", "id", "android");
                    ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                    idres = mResources.GetIdentifier("alertTitle", "id", "android");
                    TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                    idres = mResources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                    idres = mResources.GetIdentifier("message", "id", "android");
                    TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                    idres = mResources.GetIdentifier("customPanel", "id", "android");
                    FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                    idres = mResources.GetIdentifier("custom", "id", "android");
                    FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                    idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                    LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                    LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("button1", "id", "android");
                    Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                    idres = mResources.GetIdentifier("button2", "id", "android");
                    Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                    idres = mResources.GetIdentifier("button3", "id", "android");
                    Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                    parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                    {
                        d.ListView.Divider = divider1;
                    }
                    d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }

        }
		private void UpdateDisplay()
		{
		}

		private void setUpMap(){
            try
            {
                // The map is requested only when none is held yet. The result arrives later in
                // OnMapReady.
                if (mMap == null)
                {
                    // The fragment with id mapscreen_map has to exist in the layout set by
                    // SetContentView in OnCreate.
                    FragmentManager.FindFragmentById<MapFragment>(Resource.Id.mapscreen_map).GetMapAsync(this);
                }

                // Seeds currentLocation from the last known fix, trying gps, then network, then
                // passive. Each later source is used only when the earlier ones return null.
                currentLocation = locMgr.GetLastKnownLocation("gps");
                if (currentLocation == null)
                {
                    currentLocation = locMgr.GetLastKnownLocation("network");
                }

                if (currentLocation == null)
                {
                    currentLocation = locMgr.GetLastKnownLocation("passive");
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
		}


        /// <summary>
        /// Handles a marker tap by centering on the pin and opening its info window.
        /// OnInfoWindowClick takes over from there.
        /// </summary>
        private void mMap_MarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
        {
            try
            {
                LatLng markerLatLng = e.Marker.Position;
                // Pans to the pin over 400 ms without changing the zoom, and no completion
                // callback is used.
                mMap.AnimateCamera(CameraUpdateFactory.NewLatLng(markerLatLng), 400, null);
                e.Marker.ShowInfoWindow();
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
		}
		/// <summary>
		/// Moves the camera so the pins, and the user's position when known, are in view. It is
		/// async, and after each await it continues on the calling UI thread, so the map calls stay
		/// on that thread. Exceptions, including those thrown after the delay, are caught here.
		/// </summary>
		public async async.Task viewAllPins ()
		{
            try
            {
                CameraUpdate cu;
                // Without a location, a single pin gets a fixed zoom of 17. Bounds built from one
                // point have no area to fit, and with no pin at all the camera stays.
                if (currentLocation == null)
                {
                    //se c'è solo un pin mostro la sua posizione
                    if (markers.Count == 1)
                    {
                        LatLng pinLatLng = markers[0].Position;
                        cu = CameraUpdateFactory.NewLatLngZoom(pinLatLng, 17);
                        // A 400 ms pause comes before each camera move.
                        await async.Task.Delay(400);
                        mMap.AnimateCamera(cu);
                    }
                    else if (markers.Count > 1)
                    {
                        // The bounds cover every marker position. For example, pins at two
                        // opposite corners of a city give a rectangle that spans both.
                        LatLngBounds.Builder builder = new LatLngBounds.Builder();
                        foreach (MarkerOptions markOption in markers)
                        {
                            builder.Include(markOption.Position);
                        }
                        LatLngBounds bounds = builder.Build();
                        // 130 pixels of padding keep pins at the edge away from the map border.
                        cu = CameraUpdateFactory.NewLatLngBounds(bounds, 130);
                        await async.Task.Delay(400);
                        mMap.AnimateCamera(cu);
                    }
                }
                else
                {
                    // With a known location, the user's position is added to the marker bounds. If
                    // there are no markers, the bounds reduce to that single point.
                    LatLngBounds.Builder builder = new LatLngBounds.Builder();
                    foreach (MarkerOptions markOption in markers)
                    {
                        builder.Include(markOption.Position);
                    }
                    // The fix is converted to LatLng so it can join the marker positions in the
                    // bounds.
                    LatLng currentPos = new LatLng(currentLocation.Latitude, currentLocation.Longitude);
                    builder.Include(currentPos);
                    LatLngBounds bounds = builder.Build();
                    cu = CameraUpdateFactory.NewLatLngBounds(bounds, 130);
                    await async.Task.Delay(400);
                    mMap.AnimateCamera(cu);
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
		}

        /// <summary>
        /// Rebuilds every pin from mobiles, then events, in list order. Each pin is added both to
        /// the markers list and to the map. It needs mMap to be ready.
        /// </summary>
        public void createPins()
        {
            try
            {
                // The offset is bumped by the previous count before clearing. This keeps the tap
                // index in OnInfoWindowClick aligned with the new ids.
                markerIdOffset += markers.Count;
                markers.Clear();
                // Removes every marker from the map before the new ones are added.
                mMap.Clear();
                foreach (TaltaDex.Com_partner_shop_mobile myshop in mobiles)
                {
                    // A shop is skipped only when both coordinates are exactly 0.0. For example,
                    // (0.0, 12.5) still gets a pin.
                    if (myshop.latitude != 0.0 || myshop.longitude != 0.0)
                    {
                        // A shop with an empty img1 gets the "off" variant of the same pin shape.
                        if (myshop.img1 != "")
                        {
                            MarkerOptions marker = new MarkerOptions();
                            LatLng markerLatLng = new LatLng(myshop.latitude, myshop.longitude);
                            marker.SetPosition(markerLatLng);
                            marker.SetTitle(myshop.rag_soc);
                            marker.SetSnippet(myshop.indirizzo);
                            // Categories "1", "2", "3", "4" and "6" each pick their own pin
                            // drawable. Any other value leaves the map's default marker icon.
                            switch (category_id)
                            {
                                case "2": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinbubble)); break;
                                case "3":
                                    marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinarrow));
                                    break;
                                case "4": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinsquare)); break;
                                case "1": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinteardrop)); break;
                                case "6": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappincar)); break;
                                default: break;
                            }

                            // The options go into markers for camera framing, and onto the map as
                            // a visible marker.
                            markers.Add(marker);
                            mMap.AddMarker(marker);
                        }
                        else
                        {
                            MarkerOptions marker = new MarkerOptions();
                            LatLng markerLatLng = new LatLng(myshop.latitude, myshop.longitude);
                            marker.SetPosition(markerLatLng);
                            marker.SetTitle(myshop.rag_soc);
                            marker.SetSnippet(myshop.indirizzo);
                            switch (category_id)
                            {
                                case "2": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinbubbleoff)); break;
                                case "3":
                                    marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinarrowoff));
                                    break;
                                case "4": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinsquareoff)); break;
                                case "1": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappinteardropoff)); break;
                                case "6": marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappincaroff)); break;
                                default: break;
                            }
                            markers.Add(marker);
                            mMap.AddMarker(marker);
                        }
                    }
                }
                // Events follow the shops and always use the calendar pin, with the "off" variant
                // when image_1 is empty.
                foreach (TaltaDex.Com_partner_event_mobile eventS in events)
                {
                    // As for shops, only an event at exactly (0.0, 0.0) is left out.
                    if (eventS.latitude != 0.0 || eventS.longitude != 0.0)
                    {
                        if (eventS.image_1 != "")
                        {
                            MarkerOptions marker = new MarkerOptions();
                            LatLng markerLatLng = new LatLng(eventS.latitude, eventS.longitude);
                            marker.SetPosition(markerLatLng);
                            marker.SetTitle(eventS.title);
                            marker.SetSnippet(eventS.address);
                            marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappincalendar));
                            markers.Add(marker);
                            mMap.AddMarker(marker);
                        }
                        else
                        {
                            MarkerOptions marker = new MarkerOptions();
                            LatLng markerLatLng = new LatLng(eventS.latitude, eventS.longitude);
                            marker.SetPosition(markerLatLng);
                            marker.SetTitle(eventS.title);
                            marker.SetSnippet(eventS.address);
                            marker.InvokeIcon(BitmapDescriptorFactory.FromResource(Resource.Drawable.mappincalendaroff));
                            markers.Add(marker);
                            mMap.AddMarker(marker);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }

        /// <summary>
        /// Sets up locMgr and the provider choice. When GPS is off, it also asks once, across
        /// launches, whether to open the location settings.
        /// </summary>
        public void initializeLocationManager()
        {
            try
            {
                locMgr = (LocationManager)GetSystemService(Context.LocationService);
                locationProvider = LocationManager.GpsProvider;
                if (locMgr.IsProviderEnabled(locationProvider))
                {
                    // This activity becomes the listener for GPS updates, at most every 2000 ms
                    // and after a change of at least 1 meter. OnPause removes them.
                    locMgr.RequestLocationUpdates(locationProvider, 2000, 1, this);
                }
                else
                {
                    // When GPS is off, the enabled providers that meet fine accuracy are listed.
                    // Only locationProvider is set in this branch; no update request is made here.
                    Android.Locations.Criteria criteriaForLocationService = new Android.Locations.Criteria
                    {
                        Accuracy = Accuracy.Fine
                    };
                    System.Collections.Generic.IList<string> acceptableLocationProviders = locMgr.GetProviders(criteriaForLocationService, true);
                    if (acceptableLocationProviders.Any())
                    {
                        // The first matching provider is used. With none, the passive provider is
                        // chosen.
                        locationProvider = acceptableLocationProviders.First();
                    }
                    else
                    {
                        locationProvider = LocationManager.PassiveProvider;
                    }
                    Android.Content.ISharedPreferences prefs = Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(this);

                    // The flag in the default shared preferences makes the settings prompt appear
                    // only the first time GPS is found off.
                    if (!prefs.GetBoolean("alertApparso", false))
                    {
                        Android.Content.ISharedPreferencesEditor editor = prefs.Edit();
                        editor.PutBoolean("alertApparso", true);
                        // The flag is saved before the dialog is shown, so the prompt is not
                        // repeated even if the user dismisses it.
                        editor.Apply();
                        AlertDialog.Builder builder = new AlertDialog.Builder(this);
                        builder.SetTitle(loc.localizedString("alert_gps_title"));
                        builder.SetMessage(loc.localizedString("alert_gps_message"));
                        builder.SetPositiveButton(loc.localizedString("alert_gps_button_settings"), (sender_dialog, args_dialog) =>
                        {
                            // Opens the system location source settings screen, using the action
                            // string that Android defines for it.
                            Intent settingsIntent = new Intent("android.settings.LOCATION_SOURCE_SETTINGS");
                            StartActivity(settingsIntent);
                        });
                        builder.SetNegativeButton(loc.localizedString("alert_gps_button_cancel"), (sender_dialog, args_dialog) =>
                        {
                            return;
                        });
                        AlertDialog d = builder.Create();
                        d.Show();
                        // Same platform-view recoloring, in the button-panel variant with the
                        // fixed button panel color.
                        if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                        {
                            Android.Content.Res.Resources mResources = d.Context.Resources;
                            int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                            LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("topPanel", "id", "android");
                            LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                            View div1 = d.Window.DecorView.FindViewById<View>(idres);
                            idres = mResources.GetIdentifier("titleDivider", "id", "android");
                            View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                            idres = mResources.GetIdentifier("title_template", "id", "android");
                            LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("icon", "id", "android");
                            ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                            idres = mResources.GetIdentifier("alertTitle", "id", "android");
                            TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                            idres = mResources.GetIdentifier("contentPanel", "id", "android");
                            LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("scrollView", "id", "android");
                            ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                            idres = mResources.GetIdentifier("message", "id", "android");
                            TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                            idres = mResources.GetIdentifier("customPanel", "id", "android");
                            FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                            idres = mResources.GetIdentifier("custom", "id", "android");
                            FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                            idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                            LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                            LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                            idres = mResources.GetIdentifier("button1", "id", "android");
                            Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                            idres = mResources.GetIdentifier("button2", "id", "android");
                            Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                            idres = mResources.GetIdentifier("button3", "id", "android");
                            Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                            parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                            toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                            titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                            titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                            titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                            titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                            contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                            buttonpaneldialog.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }


        /** 
        * GESTIONE INFOWINDOW
        */
        public void showAlertForDirections(Marker marker){
            // Offers driving or walking directions to a marker's position, handing a maps URI with
            // a destination and a mode to whichever app handles ACTION_VIEW.
            try
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                string[] labels = {
                loc.localizedString("alert_indicazioni_label1"),
                loc.localizedString("alert_indicazioni_label2")
            };
                builder.SetTitle(loc.localizedString("alert_indicazioni_title"));
                builder.SetItems(labels, (sender, args) =>
                {
                    // Row 0 asks for driving mode and row 1 for walking mode. Both rows use the
                    // marker position as the destination.
                    switch (args.Which)
                    {
                        // The latitude and longitude are formatted with SKUtils.doubleToSql and
                        // joined by a comma as the destination of the URI.
                        case 0:
                            //Intent app indicazioni
                            //Passo le coordinate del negozio
                            Intent intentDir = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://maps.google.com/maps?daddr=" + TaltaDex.SKUtils.doubleToSql(marker.Position.Latitude) + "," + TaltaDex.SKUtils.doubleToSql(marker.Position.Longitude) + "&mode=driving"));
                            //Chiamo l'intent
                            StartActivity(intentDir);
                            break;
                        case 1:
                            //Intent a piedi
                            Intent intentWalkDir = new Intent(Intent.ActionView, Android.Net.Uri.Parse("http://maps.google.com/maps?daddr=" + TaltaDex.SKUtils.doubleToSql(marker.Position.Latitude) + "," + TaltaDex.SKUtils.doubleToSql(marker.Position.Longitude) + "&mode=walking"));
                            StartActivity(intentWalkDir);
                            break;
                    }
                });
                AlertDialog d = builder.Create();
                // Shown before recoloring, because the platform views are built on show.
                d.Show();

                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    Android.Content.Res.Resources mResources = d.Context.Resources;
                    int idres = mResources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout parentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout toppaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("titleDividerTop", "id", "android");
                    View div1 = d.Window.DecorView.FindViewById<View>(idres);
                    idres = mResources.GetIdentifier("titleDivider", "id", "android");
                    View titleDividerdialog = d.Window.DecorView.FindViewById<View>(idres);
                    idres = mResources.GetIdentifier("title_template", "id", "android");
                    LinearLayout titlepaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("icon", "id", "android");
                    ImageView icondialog = d.Window.DecorView.FindViewById<ImageView>(idres);
                    idres = mResources.GetIdentifier("alertTitle", "id", "android");
                    TextView titledialog = d.Window.DecorView.FindViewById<TextView>(idres);
                    idres = mResources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scrollviewdialog = d.Window.DecorView.FindViewById<ScrollView>(idres);
                    idres = mResources.GetIdentifier("message", "id", "android");
                    TextView messagedialog = d.Window.DecorView.FindViewById<TextView>(idres);
                    idres = mResources.GetIdentifier("customPanel", "id", "android");
                    FrameLayout custompaneldialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                    idres = mResources.GetIdentifier("custom", "id", "android");
                    FrameLayout customdialog = d.Window.DecorView.FindViewById<FrameLayout>(idres);
                    idres = mResources.GetIdentifier("buttonPanel", "id", "android");
                    LinearLayout buttonpaneldialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("buttonBarStyle", "id", "android");
                    LinearLayout buttonbardialog = d.Window.DecorView.FindViewById<LinearLayout>(idres);
                    idres = mResources.GetIdentifier("button1", "id", "android");
                    Button btn1 = d.Window.DecorView.FindViewById<Button>(idres);
                    idres = mResources.GetIdentifier("button2", "id", "android");
                    Button btn2 = d.Window.DecorView.FindViewById<Button>(idres);
                    idres = mResources.GetIdentifier("button3", "id", "android");
                    Button btn3 = d.Window.DecorView.FindViewById<Button>(idres);
                    parentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    toppaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDividerdialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    titlepaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    titledialog.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    titledialog.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentpaneldialog.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    using (var divider1 = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                    {
                        d.ListView.Divider = divider1;
                    }
                    d.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                }
            }
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }

        /// <summary>
        /// Reads the pin list handed over in the intent, starts location and map setup, records the
        /// origin record when coming from a detail screen, and styles the action bar.
        /// </summary>
        protected override void OnCreate (Bundle bundle)
		{
            try
            {
                base.OnCreate(bundle);
                // When the base activity reports the creation as interrupted, nothing else is set
                // up.
                if (isCreateInterrupted)
                {
                    return;
                }
                // Logs that the map screen was opened.
                AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.MapSelected);

                // When the animation_slide flag is set, the slide-in animation is paired with a
                // hold animation.
                if (AppVociSingleton.getBooleanFromConfiguration("animation_slide")) {
					OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.hold);
				}
				// The layout has to be set before the map fragment and topPanel are looked up.
				SetContentView (Resource.Layout.map);
                this.mobiles.Clear();
                this.events.Clear();
                // The "data" extra holds two strings: a type, "S" for shops or "E" for events, and
                // the key of the stored list. A missing extra makes the indexing throw into the
                // catch below.
                IList<string> arrayData = this.Intent.GetStringArrayListExtra("data");
                string type = arrayData[0];
                if (type == "S") //shop
                {
                    // The stored object is cast to a shop list, and its first element's id_gruppo
                    // becomes the category. An empty list makes that index throw, which is handled
                    // by the catch.
                    this.mobiles = (List<TaltaDex.Com_partner_shop_mobile>)AppVociSingleton.Instance.getStoredObject(arrayData[1]);
                    this.category_id = this.mobiles[0].id_gruppo;
                }
                else if (type == "E") //event
                {
                    this.events = (List<TaltaDex.Com_partner_event_mobile>)AppVociSingleton.Instance.getStoredObject(arrayData[1]);
                    // "5" is the category that the rest of the class reads as an event list.
                    this.category_id = "5";
                }
                // Location has to be initialized before setUpMap, which reads the last known fixes
                // from locMgr.
                initializeLocationManager();
                setUpMap();
                // Coming from a detail screen, the single record on the map is copied.
                // OnInfoWindowClick can then recognise a tap on that same shop or event.
                if (AppVociSingleton.Instance.mapFromDetail)
                {
                    if (this.mobiles.Count > 0)
                    {
                        this.oldShopFromDetail = new TaltaDex.Com_partner_shop_mobile(this.mobiles[0]);
                    }
                    else
                    {
                        this.oldEventFromDetail = new TaltaDex.Com_partner_event_mobile(this.events[0]);
                    }
                }



                var topPanel = this.FindViewById<LinearLayout>(Resource.Id.mapscreen_topPanel);


                //COLOR TOWN
                var actionBar = this.SupportActionBar;
                // The action bar background is a plain gradient drawable filled with the
                // configured color.
                using (GradientDrawable gd = new GradientDrawable())
                {
                    gd.SetColor((int)AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
                    actionBar.SetBackgroundDrawable(gd);
                }
                // The hamburger drawable, tinted with the configured back-button color, is used as
                // the up indicator.
                using (Drawable hamburgerDrawable = this.Resources.GetDrawable(Resource.Drawable.hamburger))
                {
                    hamburgerDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_actionbar_backbutton_color"), PorterDuff.Mode.SrcAtop);
                    actionBar.SetHomeAsUpIndicator(hamburgerDrawable);
                }
                // The title is fixed text, recolored through a span.
                actionBar.Title = "Mappa";
                SpannableString s = new SpannableString(actionBar.Title);
                // The color span covers the whole title, from 0 to its length. For "Mappa" that is
                // 0 to 5.
                s.SetSpan(new ForegroundColorSpan(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_actionbar_text_color")), 0, s.Length(), SpanTypes.InclusiveInclusive);
                actionBar.TitleFormatted = s;

                // The up arrow is shown only when configuration enables it. The home id it sends
                // is handled in OnOptionsItemSelected.
                if (AppVociSingleton.getBooleanFromConfiguration("mapscreen_actionbar_backbutton"))
                {
                    actionBar.SetDisplayHomeAsUpEnabled(true);
                }
				// Starts loading the pin-group items when they are not ready yet.
				// OnCreateOptionsMenu checks the same flag to pick the menu resource.
				if (!AppVociSingleton.Instance.alertBuilderReady)
				{
					AppVociSingleton.Instance.loadItemsForAlertPinmarks();
				}

			}
            catch (System.Exception ex)
            {
                ex.manageException(this, true);
            }
        }


        /// <summary>
        /// Loads the shops or events of a group, and of a subgroup when one is given, in the
        /// background. A non-empty result replaces the pins; an empty one leaves them as they are
        /// and shows a short notice.
        /// </summary>
        public async void refreshListOfPinmarks(string id_gruppo, string id_subgruppo = "")
        {
            // Database reads run in Task.Run, so they stay off the UI thread. Every UI change
            // below is posted back with RunOnUiThread.
            await async.Task.Run(() =>
            {
                // Inside this lambda, events and singleton are locals that hide the fields of the
                // same name. The fields are reached through this.
                var shops = new List<Com_partner_shop_mobile>();
                var events = new List<Com_partner_event_mobile>();
                TaltaDex.DBManagerSingleton singleton = null;
                singleton = TaltaDex.DBManagerSingleton.Instance;
                // An empty subgroup loads the whole group. Otherwise the subgroup narrows the
                // query.
                if (id_subgruppo == "")
                {
                    if (id_gruppo == "5")
                    {
                        // Group "5" loads events, filtered through deleteOldEvents. Any other
                        // group loads shops.
                        events = AppVociSingleton.Instance.deleteOldEvents(TaltaDex.Com_partner_event_mobileDAO.getList_formap(singleton.getDbManager("CMS"), ""));
                    }
                    else
                    {
                        shops = Com_partner_shop_mobileDAO.getList_formap(singleton.getDbManager("CMS"), id_gruppo, "");
                    }

                }
                else
                {
                    if (id_gruppo == "5")
                    {
                        events = AppVociSingleton.Instance.deleteOldEvents(Com_partner_event_mobileDAO.getList_formap(singleton.getDbManager("CMS"), id_subgruppo));
                    }
                    else
                    {
                        shops = Com_partner_shop_mobileDAO.getList_formap(singleton.getDbManager("CMS"), id_gruppo, id_subgruppo);
                    }
                }
                // A result is used when either list has entries. Only one of them is ever filled
                // here.
                if (shops.Count > 0 || events.Count > 0)
                {
                    // The category is switched only with the new lists, so the icons and taps of
                    // the pins left on an empty result keep their own category.
                    this.category_id = id_gruppo;
                    this.mobiles.Clear();
                    this.events.Clear();
                    this.mobiles = shops;
                    this.events = events;
                    // The two posts run in order, so the pins exist before viewAllPins reads
                    // markers, and the HUD closes after the camera move has been scheduled.
                    this.RunOnUiThread(() => createPins());
                    this.RunOnUiThread(() =>
                    {
                        viewAllPins();
                        TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
                    });

                }
                else
                {
                    // With no results, the HUD is hidden and a short toast shows the localized
                    // no-pins message.
                    this.RunOnUiThread(() =>
                    {
                        TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
                        string msg = loc.localizedString("alert_map_noPins_message");
                        Android.Widget.Toast.MakeText(this, msg, Android.Widget.ToastLength.Short).Show();
                    });
                }
            });
        }

        /// <summary>
        /// Opens the detail screen for the record at detailID, in mobiles or in events according to
        /// category_id, passing it through the singleton's object store.
        /// </summary>
        public void goToDetail(int detailID)
        {
            // Marks the navigation as coming from the map. OnResume clears it when this screen
            // returns.
            AppVociSingleton.Instance.detailFromMap = true;
            // The HUD shown here is hidden by OnResume, on this activity's return or through the
            // detail screen's own handling.
            TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
            if (this.category_id != "5")
            {
                var shop_selected = mobiles[detailID];
                // storeObject returns a key. The detail activity receives that key as its "data"
                // extra, matching the way this activity received its own list.
                string key = singleton.storeObject(shop_selected);
                Intent i = new Intent(this, typeof(DetailActivity_v2));
                i.PutExtra("data", key);
                this.StartActivity(i);
            }
            else
            {
                // For category "5" the event is stored and the event detail activity is started
                // instead.
                var event_selected = events[detailID];
                string key = singleton.storeObject(event_selected);
                Intent i = new Intent(this, typeof(DetailEventActivity_v2));
                i.PutExtra("data", key);
                this.StartActivity(i);
            }
        }
    }
}
