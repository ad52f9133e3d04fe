/*
 * Builds a two-tab events screen in which each tab hosts a ListEventsActivity_v2 fed with events
 * read from the "CMS" database: tab one gets group id "2" and tab two gets group id "1". OnCreate
 * loads each list, passes it through the singleton's deleteOldEvents, serializes it with
 * storeObject, and packs a title plus that payload into a string list extra named "data". It then
 * inflates a custom header for each tab and styles it: the selected tab has a black bold label and
 * black-tinted icon, the other a white normal label and white icon. Tab button clicks show a
 * progress HUD before switching, and OnResume hides it. TabHost_TabChanged repaints both headers
 * and logs the selection, and back navigation plays a reverse slide and may force a garbage
 * collection.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;


using TaltaDex;
using AppVociiOS;

namespace GaldaLio
{
    /// <summary>
    /// A TabActivity whose tabs each run a child activity, with the orientation fixed to portrait.
    /// </summary>
    [Activity(Label = "EventsActivity_v2", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class EventsActivity_v2 : TabActivity
    {
        /// <summary>
        /// Shared instances: the app singleton supplies event filtering, serialization and the HUD
        /// texts, and loc turns keys into display strings.
        /// </summary>
        AppVociSingleton singleton = AppVociSingleton.Instance;
        SKLocalization loc = SKLocalization.Instance;//class for localization of strings

        /// <summary>
        /// The order of steps matters: RequestWindowFeature must be called before SetContentView,
        /// and tabs must be added before their TabWidget children can be styled.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            //SET ANIMATION OVERRIDE - START

            if (AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
            {
                // Entry animation: the new screen slides in from the right while the previous one
                // leaves to the left, only when the configuration flag is on.
                this.OverridePendingTransition(Resource.Animation.slide_right_in, Resource.Animation.slide_left_out);
            }

            //SET ANIMATION OVERRIDE - END

            this.RequestWindowFeature(WindowFeatures.NoTitle);

            // The layout must contain a TabHost with the platform id used below, since TabActivity
            // tabs are looked up through global Android.Resource.Id.TabHost.
            this.SetContentView(Resource.Layout.events_view);

            //ADD TABS
            TabHost tabHost = FindViewById<TabHost>(global::Android.Resource.Id.TabHost);
            
            // Each TabSpec tag is the localized tab title, and TabHost_TabChanged tells the tabs
            // apart by comparing e.TabId with these same strings; if both localized titles were
            // equal, its second branch would never run.
            TabHost.TabSpec tab1 = tabHost.NewTabSpec(loc.localizedString("tab1_title_events_tab", null));
            TabHost.TabSpec tab2 = tabHost.NewTabSpec(loc.localizedString("tab2_title_events_tab", null));

            TaltaDex.DBManagerSingleton dbManSingleton = null;
            dbManSingleton = TaltaDex.DBManagerSingleton.Instance; 
            
            // Tab one lists group "2" events after deleteOldEvents has filtered them; storeObject
            // turns the list into a string so it can travel inside an Intent extra.
            List<Com_partner_event_mobile> all_templates1 = singleton.deleteOldEvents( Com_partner_event_mobileDAO.getList_id_gruppo(dbManSingleton.getDbManager("CMS"), "2"));//list of all events
            string activityParameter1 = singleton.storeObject(all_templates1);//serializing objects

            // Both tabs get the same "eventsTitle" title; only the payload differs.
            string c_title1 = loc.localizedString("eventsTitle", null);//set title of activity

            // Tab two lists group "1" events, built the same way as tab one.
            List<Com_partner_event_mobile> all_templates2 = singleton.deleteOldEvents( Com_partner_event_mobileDAO.getList_id_gruppo(dbManSingleton.getDbManager("CMS"), "1"));//list of all events
            string activityParameter2 = singleton.storeObject(all_templates2);//serializing objects

            string c_title2 = loc.localizedString("eventsTitle", null);//set title of activity

            // Next block is used to set the title and the image to the tabs:

            View tabView = LayoutInflater.From(this).Inflate(Resource.Layout.events_view_tab_header, tabHost.TabWidget, false);
            // The header view is inflated against the TabWidget without being attached;
            // SetIndicator attaches it when the tab is added.
            TextView title = (TextView)tabView.FindViewById(Resource.Id.events_view_tab_header_label);

            title.Text = loc.localizedString("tab1_title_events_tab", null);//set title of tab layout

            // The icon reference is kept so the initial styling further down can set its image.
            ImageView icon = (ImageView)tabView.FindViewById(Resource.Id.events_view_tab_header_icon);
            tab1.SetIndicator(tabView);

            // The extra is positional: index 0 is the title, index 1 the serialized event list.
            List<string> data = new List<string>();
            data.Add(c_title1);
            data.Add(activityParameter1);
            

            // Both tabs launch the same activity class and differ only in the "data" extra they
            // carry.
            Intent intent1 = new Intent(this, typeof(ListEventsActivity_v2));
            intent1.PutStringArrayListExtra("data", data);
            tab1.SetContent(intent1);

            // Here is the TAB SPEC 1

            //TabSpec.SetIndicator(view) - Define the tab layout
            //TabSpec.SetContent(Intent) - Define intent bound to the tab


            // Next block is used to set the title and the image to the tabs:

            View tabView2 = LayoutInflater.From(this).Inflate(Resource.Layout.events_view_tab_header, tabHost.TabWidget, false);
            // The second header repeats the first one's setup with its own inflated view.
            TextView title2 = (TextView)tabView2.FindViewById(Resource.Id.events_view_tab_header_label);

            title2.Text = loc.localizedString("tab2_title_events_tab", null);//set title of tab layout

            ImageView icon2 = (ImageView)tabView2.FindViewById(Resource.Id.events_view_tab_header_icon);
            tab2.SetIndicator(tabView2);

            // Same title and payload order as tab one.
            List<string> data2 = new List<string>();
            data2.Add(c_title2);
            data2.Add(activityParameter2);

            Intent intent2 = new Intent(this, typeof(ListEventsActivity_v2));
            intent2.PutStringArrayListExtra("data", data2);
            tab2.SetContent(intent2);

            // Here is the TAB SPEC 2
            tabHost.AddTab(tab1);
            // Tabs are added in this order, so TabWidget child 0 is tab one and child 1 is tab
            // two; every GetChildAt(0) and GetChildAt(1) below depends on it.
            tabHost.AddTab(tab2);

            //SET INTERNAL LAYOUT ( IMAGE AND LABELS )

            tabHost.GetChildAt(0).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
            // The host and its first child share the configured action bar background.
            tabHost.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));

            // Both tab buttons get the same background, so selection shows only through text and
            // icon colors.
            tabHost.TabWidget.GetChildAt(0).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
            tabHost.TabWidget.GetChildAt(1).SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));

            // Initial styling marks tab one as selected, matching the first added tab, which the
            // TabHost shows first.
            title.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
            title.SetTextColor(Color.Black);
            title.SetTypeface(null, TypefaceStyle.Bold);

            // InSampleSize 2 decodes at half width and height, so a 96x96 resource decodes to
            // 48x48 before CreateScaledBitmap resizes it to the configured dp size in pixels.
            BitmapFactory.Options opts = new BitmapFactory.Options();
            opts.InPurgeable = true;
            opts.InInputShareable = true;
            opts.InSampleSize = 2;

            using (Bitmap b1 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_lista_arrow_up, opts))
            {
                using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b1, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                {
                    // SrcAtop paints the color only over the icon's opaque pixels, keeping its
                    // transparent areas.
                    d.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                    icon.SetImageDrawable(d);
                }
            }
            icon.SetScaleType(ImageView.ScaleType.FitCenter);

            //set textView characteristic
            title2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
            // Tab two starts in the unselected style: white, normal weight.
            title2.SetTextColor(Color.White);
            title2.SetTypeface(null, TypefaceStyle.Normal);
            //set imageView characteristic

            ImageView icon1 = (ImageView)tabView2.FindViewById(Resource.Id.events_view_tab_header_icon);

            BitmapFactory.Options opts1 = new BitmapFactory.Options();
            opts1.InPurgeable = true;
            opts1.InInputShareable = true;
            opts1.InSampleSize = 2;

            // Tab two's icon is a different drawable, tinted white to match its unselected label.
            using (Bitmap b2 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_stella, opts1))
            {
                using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b2, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                {
                    d.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
                    icon1.SetImageDrawable(d);
                }
            }
                icon1.SetScaleType(ImageView.ScaleType.FitCenter);

            //LAYOUT TAB BUTTONS

            tabHost.TabWidget.GetChildAt(0).Click += delegate // click listener on tab button 1
            {
                // Because this handler takes over the button's click, the tab changes only through
                // the CurrentTab assignment; clicking the tab that is already current does
                // nothing, so the HUD is shown only when a switch really happens.
                if (tabHost.CurrentTab == 1)
                {
                    TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext(this);
                    // The HUD is shown with this activity as context before the switch; OnResume
                    // hides it.
                    TaltaDex.UI.SKProgressHud.SharedInstance.Show(singleton.hud_title, singleton.hud_message, true);
                    tabHost.CurrentTab = 0;

                }
                
            };
            tabHost.TabWidget.GetChildAt(1).Click += delegate // click listener on tab button 2
            {
                // Mirror of the first handler: acts only when tab one is current.
                if (tabHost.CurrentTab == 0)
                {
                    TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext(this);
                    TaltaDex.UI.SKProgressHud.SharedInstance.Show(singleton.hud_title, singleton.hud_message, true);
                    tabHost.CurrentTab = 1;
                }

            };
            // Attached after AddTab, so selecting the first tab during setup raises no TabChanged
            // and logs nothing.
            tabHost.TabChanged += new EventHandler<TabHost.TabChangeEventArgs>(this.TabHost_TabChanged);
        }

        public override void OnBackPressed()
        {
            // Back navigation always goes through the shared helper, with a forced collection.
            manageBackButtonPressed(true);
        }

        protected override void OnResume()
        {
            // The shared HUD is pointed at this activity before hiding, since it may still hold
            // another context.
            TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext(this);
            TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
            base.OnResume();
        }

        /// <summary>
        /// base.OnBackPressed runs first because OverridePendingTransition only affects a
        /// transition requested just before it, here the finish caused by going back.
        /// </summary>
        public void manageBackButtonPressed(bool dispose)
        {

            base.OnBackPressed();

            //SET ANIMATION OVERRIDE - START
            if (AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
            {
                // Exit animation mirrors the entry one, only when the configuration flag is on.
                this.OverridePendingTransition(Resource.Animation.slide_inverse_left_in, Resource.Animation.slide_inverse_right_out);
            }
            //SET ANIMATION OVERRIDE - END

            if (dispose)
            {
                // Forced collection runs only when the caller asks for it; OnBackPressed always
                // does.
                System.GC.Collect();
            }

        }

        /// <summary>
        /// Identifies the new tab by its tag, logs which list was chosen, then restyles both
        /// headers so that only the selected one is black and bold with a black icon.
        /// </summary>
        private void TabHost_TabChanged(object sender, TabHost.TabChangeEventArgs e)
        {
            //BACKGROUND CHROMATIC INDICATION CHANGE,   FONT COLOR CHANGE

            if (e.TabId == loc.localizedString("tab1_title_events_tab", null))
            {
                // Tab one logs "2", the same group id used to load its list.
                AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventListSelected, "2", null);

                // Reads the header through the activity's TabHost, the same host filled in
                // OnCreate, relying on child 0 being tab one.
                TextView label1 = (TextView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.events_view_tab_header_label);
                label1.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
                label1.SetTextColor(Color.Black);
                label1.SetTypeface(null, TypefaceStyle.Bold);

                // Each icon is decoded, rescaled and tinted again rather than recolored in place,
                // using the same half-size sampling as in OnCreate.
                ImageView icon1 = (ImageView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.events_view_tab_header_icon);

                BitmapFactory.Options opts1 = new BitmapFactory.Options();
                opts1.InPurgeable = true;
                opts1.InInputShareable = true;
                opts1.InSampleSize = 2;

                using (Bitmap b1 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_lista_arrow_up, opts1))
                {
                    using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b1, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        d.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                        icon1.SetImageDrawable(d);
                    }
                }
                    icon1.SetScaleType(ImageView.ScaleType.FitCenter);

                // Tab two's header gets the unselected style: white, normal weight, white icon.
                TextView label2 = (TextView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.events_view_tab_header_label);
                label2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
                label2.SetTextColor(Color.White);
                label2.SetTypeface(null, TypefaceStyle.Normal);

                ImageView icon2 = (ImageView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.events_view_tab_header_icon);

                BitmapFactory.Options opts2 = new BitmapFactory.Options();
                opts2.InPurgeable = true;
                opts2.InInputShareable = true;
                opts2.InSampleSize = 2;

                using (Bitmap b2 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_stella, opts2))
                {
                    using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b2, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        d.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
                        icon2.SetImageDrawable(d);
                    }
                }
                icon2.SetScaleType(ImageView.ScaleType.FitCenter);
            }
            else if (e.TabId == loc.localizedString("tab2_title_events_tab", null))
            {

                // Tab two logs "1", matching the group id used to load its list.
                AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventListSelected, "1", null);

                // Tab one's header is now unselected: white, normal weight.
                TextView label1 = (TextView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.events_view_tab_header_label);
                label1.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
                label1.SetTextColor(Color.White);
                label1.SetTypeface(null, TypefaceStyle.Normal);

                ImageView icon1 = (ImageView)TabHost.TabWidget.GetChildAt(0).FindViewById(Resource.Id.events_view_tab_header_icon);

                BitmapFactory.Options opts1 = new BitmapFactory.Options();
                opts1.InPurgeable = true;
                opts1.InInputShareable = true;
                opts1.InSampleSize = 2;

                using (Bitmap b1 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_lista_arrow_up, opts1))
                {
                    using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b1, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        d.SetColorFilter(Color.White, PorterDuff.Mode.SrcAtop);
                        icon1.SetImageDrawable(d);
                    }
                }
                icon1.SetScaleType(ImageView.ScaleType.FitCenter);

                // Tab two's header gets the selected style: black, bold, black icon.
                TextView label2 = (TextView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.events_view_tab_header_label);
                label2.SetTextSize(Android.Util.ComplexUnitType.Sp, 11);
                label2.SetTextColor(Color.Black);
                label2.SetTypeface(null, TypefaceStyle.Bold);

                ImageView icon2 = (ImageView)TabHost.TabWidget.GetChildAt(1).FindViewById(Resource.Id.events_view_tab_header_icon);

                BitmapFactory.Options opts2 = new BitmapFactory.Options();
                opts2.InPurgeable = true;
                opts2.InInputShareable = true;
                opts2.InSampleSize = 2;

                using (Bitmap b2 = BitmapFactory.DecodeResource(Resources, Resource.Drawable.icon_stella, opts2))
                {
                    using (Android.Graphics.Drawables.Drawable d = new Android.Graphics.Drawables.BitmapDrawable(this.Resources, Bitmap.CreateScaledBitmap(b2, AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        d.SetColorFilter(Color.Black, PorterDuff.Mode.SrcAtop);
                        icon2.SetImageDrawable(d);
                    }
                }
                icon2.SetScaleType(ImageView.ScaleType.FitCenter);
            }
        }//close TabHost_TabChanged

    }
}
