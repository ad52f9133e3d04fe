/*
 * Shows the credits screen: a list whose rows come from CreditsAdapter, built from three lists of
 * drawable ids, with some rows opening a web page when tapped. OnCreate styles the action bar and
 * the list from configuration keys read through AppVociSingleton, adds a blank header row and a
 * footer row, then attaches the adapter and the click handler. The adapter reads
 * positionOfFirstTitle, positionOfSecondTitle and positionOfThirdTitle from this activity, so
 * these must match where it inserts its title rows. The action bar item with id action_refresh is
 * drawn with a tinted map icon and closes the screen like the back button.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using SymeNia;
using AppVociiOS;
using Android.Content;
using TaltaDex;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Net;
using Android.Support.V7.App;

namespace GaldaLio
{
    /// <summary>
    /// Activity that handle general services info.
    /// </summary>
    [Activity(Label = "CreditsActivity", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]
    public class CreditsActivity : AppVociBaseActivity
    {

        /// <summary>
        /// Used in this file only for the toast text shown when no app can open a link.
        /// </summary>
        private SKLocalization loc = SKLocalization.Instance;
        private ListView listView;
        /// <summary>
        /// Each list becomes one section of the adapter, under its own title row. Their sizes fix
        /// which adapter positions are titles and which case numbers in Listview_ItemClick open
        /// links.
        /// </summary>
        public List<int> listImages1 = new List<int> { Resource.Drawable.credit_galateo_testi_militari};
        public List<int> listImages2 = new List<int> { Resource.Drawable.credit_m5s_guado_cicoria, Resource.Drawable.credit_m5s_guado_fiumano, Resource.Drawable.credit_m5s_museoophiolitica };
        public List<int> listImages3 = new List<int> { Resource.Drawable.credit_programmatore_software_lade };
        private IMenu menu;

        // variables
        public int positionOfFirstTitle = 0;
        /// <summary>
        /// These values follow from the adapter layout. The title is at 0, listImages1 (1 item) at
        /// 1, a title at 2, listImages2 (3 items) at 3 to 5, a title at 6 and listImages3 at 7.
        /// Changing a list's size means moving these values and the click cases.
        /// </summary>
        public int positionOfSecondTitle = 2;
        public int positionOfThirdTitle = 6;

        #region menu

        /// <summary>
        /// create menu.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                // Inflates the shared action bar menu; its item with id action_refresh is given a
                // map icon here and used as a close button.
                MenuInflater.Inflate(Resource.Menu.menu_actionbarbutton, menu);
                IMenuItem menuItem_map = menu.FindItem(Resource.Id.action_refresh);

                // The map drawable is tinted with a configured color in SrcAtop mode, which keeps
                // the icon's shape and alpha but replaces its color.
                using (var icona_map = Resources.GetDrawable(Resource.Drawable.map))
                {

                    icona_map.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
                    menuItem_map.SetIcon(icona_map);
                }

                // Home/up, the home button and the home icon are all turned off each time the menu
                // is built.
                this.SupportActionBar.SetDisplayHomeAsUpEnabled(false);
                this.SupportActionBar.SetHomeButtonEnabled(false);
                this.SupportActionBar.SetDisplayShowHomeEnabled(false);

            }
            catch (Exception ex)
            {
                // Errors are passed to SKAndroidHelper.manageException and not rethrown.
                SKAndroidHelper.manageException(ex, this);
            }
            // Returning true makes the menu appear, even when building it failed.
            return true;
        }

        /// <summary>
        /// method to call when the options menu is selected.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {

            try
            {
                switch (item.ItemId)
                {
                    case Resource.Id.action_refresh:

                        // The map-icon item closes the screen through OnBackPressed, so it also
                        // triggers the forced garbage collection there.
                        OnBackPressed();

                        return true;
                }
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }

            // Any other item id goes to the base implementation.
            return base.OnOptionsItemSelected(item);
        }

        #endregion

        #region start/destroy  -  back

        ///// <summary>
        ///// Method called during creation.
        ///// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // When the inherited flag isCreateInterrupted is set after base.OnCreate, no layout is
            // set and nothing below runs.
            if (isCreateInterrupted)
            {
                return;
            }

            AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.CreditsSelected);

            SetContentView(Resource.Layout.credits);

            listView = FindViewById<ListView>(Resource.Id.listaPunti);

            LinearLayout bottomContainer = FindViewById<LinearLayout>(Resource.Id.listPuntiElement);

            var actionBar = SupportActionBar;

            // This looks up the same id as listView, so both fields refer to the same ListView.
            ListView listViewToChange = FindViewById<ListView>(Resource.Id.listaPunti);

            // Pressed, focused and default states all map to transparent, so tapping a row shows
            // no highlight.
            var stateListDrawable = new StateListDrawable();
            stateListDrawable.AddState(new int[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Android.Graphics.Color.Transparent));
            stateListDrawable.AddState(new int[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Android.Graphics.Color.Transparent));
            stateListDrawable.AddState(new int[] { }, new ColorDrawable(Android.Graphics.Color.Transparent));

            listView.Selector = stateListDrawable;

            bottomContainer.SetBackgroundResource(Resource.Drawable.custom_background_listreturnbutton);


            listViewToChange.SetBackgroundColor(Android.Graphics.Color.Transparent);
            // The divider color comes from configuration; its height is set separately below.
            listViewToChange.Divider = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_listview_divider_color"));


            // Change out of custom back button image
            using (var leftArrow = Resources.GetDrawable(Resource.Drawable.left_arrow))
            {
                // Tints the up arrow; it is only visible if the configuration check further down
                // enables the up button.
                leftArrow.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
                actionBar.SetHomeAsUpIndicator(leftArrow);
            }

            // Add custom view with custom title textview as a child
            actionBar.SetCustomView(Resource.Layout.AppVoci_custom_actionbar);

            // Hiding the default title textview a the right of the home/back button.
            actionBar.SetDisplayShowTitleEnabled(false);

            // Show the custom Action Bar View.
            actionBar.SetDisplayShowCustomEnabled(true);

            // The title is an image, set on the ImageView inside the custom action bar layout
            // installed just above.
            FindViewById<ImageView>(Resource.Id.custom_actionBar_title).SetImageResource(Resource.Drawable.actionbartitle);

            actionBar.SetBackgroundDrawable(new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background")));
            // Configured dp values are converted to pixels for the left and right padding; top and
            // bottom stay 0.
            listViewToChange.SetPadding(AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_listview_padding_left"), 0, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_listview_padding_right"), 0);

            listViewToChange.DividerHeight = AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_listview_divider");

            // Whether the list shows fading edges at top and bottom is a configuration flag.
            listView.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_shadows");
            listViewToChange.VerticalScrollBarEnabled = false;

            bottomContainer.SetPadding(0, 0, 0, 0);

            // add header view
            View header = new View(this);
            // The blank header row takes the configured height, leaving that much empty space at
            // the top of the list. Because it is added as a header, the ListView counts it as
            // position 0, which Listview_ItemClick subtracts.
            header.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("actionbar_height_for_scrolling"));
            listViewToChange.AddHeaderView(header);

            // add footer view
            View footer = new View(this);
            // The footer adds one more row after the adapter rows; a click on it gives index 8,
            // which matches no case and is ignored.
            listViewToChange.AddFooterView(footer);

            // The up button is enabled only when the configuration flag is true.
            if (AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_backbutton"))
            {
                actionBar.SetDisplayHomeAsUpEnabled(true);
            }

            // The adapter flattens the three lists into title and image rows; see
            // CreditsAdapter.initDataSources.
            listView.Adapter = new CreditsAdapter(this, listImages1, listImages2, listImages3);

            listView.ItemClick += Listview_ItemClick;
        }

        /// <summary>
        /// Method called during low memory situation.
        /// </summary>
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }


        /// <summary>
        /// Method called when back button is pressed.
        /// </summary>
        public override void OnBackPressed()
        {
            // The base call closes the activity first, then a full garbage collection is forced.
            base.OnBackPressed();

            // when this activity come back (or close at all) force the GarbaceCollector to do a collection

            /************** gestione memoria super aggressiva al close 1/4 *******************/
            System.GC.Collect();
            /************** fine gestione memoria su close 1/4 *******************/
        }

        #endregion

        #region itemclick

        /// <summary>
        /// Listener for click of item in listview.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Intent passed from activity.</param>
        private void Listview_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The position counts the header view added in OnCreate as the first row; less one,
            // the case numbers are indexes into the adapter's realListImages.
            int index = e.Position - 1;
            
            // One ACTION_VIEW intent is built per click and given the URL of the chosen case.
            Android.Content.Intent browserIntent = new Android.Content.Intent(Intent.ActionView);

            string link = "";

            // Index 1 is the entry of listImages1, indexes 3 to 5 are the three entries of
            // listImages2, and 7 is the entry of listImages3. Titles (0, 2, 6), the header (-1)
            // and the footer (8) fall to default. For example, the second image of the middle
            // section has Position 5 and index 4.
            switch (index)
            {

                case 1:

                    link = "http://www.arts-foundation.example/";

                    browserIntent.SetData(Android.Net.Uri.Parse(link));

                    // StartActivity throws when no installed app can handle the intent; a
                    // localized toast is shown then instead.
                    try
                    {
                        StartActivity(browserIntent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }

                    break;

                case 3:

                    // Index 3 is the first image of listImages2.
                    link = "http://www.municipality.example/";

                    browserIntent.SetData(Android.Net.Uri.Parse(link));

                    try
                    {
                        StartActivity(browserIntent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }
                    break;

                case 4:

                    // Index 4 is the second image of listImages2.
                    link = "http://www.viewpoint-park.example/";

                    browserIntent.SetData(Android.Net.Uri.Parse(link));

                    try
                    {
                        StartActivity(browserIntent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }
                    break;

                case 5:

                    // Index 5 is the third image of listImages2.
                    link = "https://audiobook-publisher.example/";

                    browserIntent.SetData(Android.Net.Uri.Parse(link));

                    try
                    {
                        StartActivity(browserIntent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }
                    break;

                case 7:

                    // Index 7 is the single image of listImages3.
                    link = "http://www.software-developer.example/";

                    browserIntent.SetData(Android.Net.Uri.Parse(link));

                    try
                    {
                        StartActivity(browserIntent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }
                    break;

                // Title rows, the header and the footer open nothing.
                default:
                    break;

            }
                   
        }

    #endregion


    }
}
