/*
 * Shows one event in detail: header image, title, address, contact rows, date range and HTML
 * description, plus five action buttons for map, call, website, email and social pages. OnCreate
 * loads the event from the singleton's object store using the intent's data key and binds every
 * view. It wires a click handler only on buttons whose data is present; the others get an icon
 * tinted with the disabled color. Each handler opens an AlertDialog whose confirm action starts
 * another activity, showing a toast when nothing can handle it. The singleton's
 * detailEventActivity refers to this instance only between OnResume and OnPause.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Koush;
using TaltaDex;
using TaltaDex.Helpers;
using TaltaDex.UI;
using SymeNia;
using System;
using System.Collections.Generic;
using System.Text;

namespace GaldaLio
{
    /// <summary>
    /// Registered as an activity whose label is a constant taken from MapActivity_v4, styled with
    /// the custom action-bar theme and locked to portrait orientation.
    /// </summary>
    [Activity(Label = MapActivity_v4.navigationbar_title_eventi, Theme = "@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class DetailEventActivity_v2 : AppVociBaseActivity, SKDownloadTaskDelegate, IUrlImageViewCallback
    {
        /// <summary>
        /// Reference captured from AppVociSingleton.Instance when the activity object is
        /// constructed; it is used here for the detailEventActivity registration and for
        /// storeObject in showMap, while other members call AppVociSingleton.Instance directly.
        /// </summary>
        private AppVociiOS.AppVociSingleton singleton = AppVociiOS.AppVociSingleton.Instance;
        private SKLocalization loc = SKLocalization.Instance;
        /// <summary>
        /// The event on display. It is public, so an object assigned before OnCreate runs is kept
        /// and the intent lookup is skipped. Every check in this class treats an empty string as
        /// "no value" for its text fields, and 0 as a missing coordinate.
        /// </summary>
        public Com_partner_event_mobile evento;

        private SKDownloadScheduler downloadScheduler = new SKDownloadScheduler();

        /// <summary><see cref="Activity.OnResume()"/></summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Rebinds the shared progress HUD to this activity and hides it, so a HUD that showMap
            // put up before leaving is hidden at the latest when this screen resumes again.
            SKProgressHud.SharedInstance.ChangeContext(this);
            SKProgressHud.SharedInstance.Hide(true);

            // showMap sets mapFromDetail to true. When detailFromMap is false, that flag is
            // cleared again as soon as this screen resumes; when detailFromMap is true, the flag
            // is left as other code set it.
            if (AppVociiOS.AppVociSingleton.Instance.detailFromMap == false)
            {
                AppVociiOS.AppVociSingleton.Instance.mapFromDetail = false;
            }

            // Publishes this instance in the singleton for other screens; OnPause puts null back,
            // so the reference exists only while the activity is resumed.
            singleton.detailEventActivity = this;
        }

        public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
        {
            try
            {
                // The action-bar up arrow arrives as Android.Resource.Id.Home. It is routed
                // through OnBackPressed so the slide animation and the view cleanup run exactly as
                // for the back key. Every other item falls through to the base implementation.
                if (item.ItemId == Android.Resource.Id.Home)
                {
                    OnBackPressed();
                    return true;
                }
            }
            catch (Exception ex)
            {
                // An exception while handling the item is passed to the shared handler, and the
                // item is then still offered to the base implementation below.
                SKAndroidHelper.manageException(ex, this);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary><see cref="Activity.OnBackPressed()"/></summary>
        public override void OnBackPressed()
        {
            // base.OnBackPressed finishes the activity first. OverridePendingTransition is called
            // right after it, so the configured slide-down pair replaces the default exit
            // animation when animation_slide is on.
            base.OnBackPressed();
            if (AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
            {
                OverridePendingTransition(Resource.Animation.back_slideout_down, Resource.Animation.back_slidein_down);
            }

            //memory management
            ViewGroup contentView = FindViewById<LinearLayout>(Resource.Id.baselayout);
            // Removes every child of the root layout once the activity is finishing, so the view
            // tree no longer holds the image views, the WebView or their drawables. Callbacks that
            // arrive later find their views missing, which is why the image callbacks below
            // null-check what they look up.
            contentView.RemoveAllViews();

            // Requests a full managed collection immediately after the views are detached, rather
            // than waiting for the runtime's next automatic cycle.
            System.GC.Collect();
        }

        /// <summary><see cref="Activity.OnLowMemory()"/></summary>
        public override void OnLowMemory()
        {
            base.OnLowMemory();
        }

        /// <summary><see cref="Activity.OnPause()"/></summary>
        protected override void OnPause()
        {
            base.OnPause();
            // Undoes the registration made in OnResume, so the singleton does not keep a reference
            // to a paused or finishing instance.
            singleton.detailEventActivity = null;
        }

        /// <summary><see cref="Activity.OnDestroy()"/></summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
        }

        // MARK: - GUI actions
        private void Bodybutton0_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation dialog for the map. OK runs showMap and the cancel button only
                // dismisses. OnCreate attaches this handler only when both coordinates are
                // non-zero and detailFromMap is false.
                AlertDialog.Builder alert_show_map = new AlertDialog.Builder(this);
                alert_show_map.SetTitle(loc.localizedString("alert_map_title"));
                alert_show_map.SetMessage(loc.localizedString("alert_map_message"));
                // Button delegates run later on the UI thread, when the user taps, after this
                // method and its try block have returned. Exceptions inside them are therefore not
                // caught by the catch at the end of this method.
                alert_show_map.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                    alert_show_map.Create().Cancel();

                    // Starts the map screen with this event. AlertDialog dismisses itself on any
                    // button click, so the dialog does not stay open behind the map.
                    showMap();
                });
                // Empty on purpose: the negative button needs no action beyond the automatic
                // dismissal.
                alert_show_map.SetNegativeButton(loc.localizedString("alert_map_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {

                });
                // Show runs before the recoloring below because the dialog installs its content
                // views when it is shown, and the FindViewById lookups on the decor view depend on
                // those views being present.
                AlertDialog alert_dialog_show_map = alert_show_map.Create();
                alert_dialog_show_map.Show();

                // 5.0+ theme it right
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    // Below API 21 the platform dialog's internal panels are located by name.
                    // GetIdentifier resolves each id string in the android package at run time,
                    // because these ids are not exposed as public constants to the app.
                    Android.Content.Res.Resources resources = alert_dialog_show_map.Context.Resources;
                    var alertTitleId = resources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout alertTitle = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(alertTitleId);

                    var topPanelId = resources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout topPanel = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(topPanelId);

                    var titleDividerTopId = resources.GetIdentifier("titleDividerTop", "id", "android");
                    View titleDividerTop = alert_dialog_show_map.Window.DecorView.FindViewById<View>(titleDividerTopId);

                    var titleDividerId = resources.GetIdentifier("titleDivider", "id", "android");
                    View titleDivider = alert_dialog_show_map.Window.DecorView.FindViewById<View>(titleDividerId);

                    var parentId = resources.GetIdentifier("title_template", "id", "android");
                    LinearLayout title_template = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(parentId);

                    var iconId = resources.GetIdentifier("icon", "id", "android");
                    ImageView alertIcon = alert_dialog_show_map.Window.DecorView.FindViewById<ImageView>(iconId);

                    var titleId = resources.GetIdentifier("alertTitle", "id", "android");
                    TextView alertTitleText = alert_dialog_show_map.Window.DecorView.FindViewById<TextView>(titleId);

                    var contentPanelId = resources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentPanel = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(contentPanelId);

                    var scrollViewId = resources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scroll_view = alert_dialog_show_map.Window.DecorView.FindViewById<ScrollView>(scrollViewId);

                    var messageId = resources.GetIdentifier("message", "id", "android");
                    Android.Widget.TextView alertMessage = alert_dialog_show_map.Window.DecorView.FindViewById<TextView>(messageId);

                    var customPanelId = resources.GetIdentifier("customPanel", "id", "android");
                    FrameLayout custom_panel = alert_dialog_show_map.Window.DecorView.FindViewById<FrameLayout>(customPanelId);

                    var customId = resources.GetIdentifier("custom", "id", "android");
                    FrameLayout content_container = alert_dialog_show_map.Window.DecorView.FindViewById<FrameLayout>(customId);

                    var buttonPanelId = resources.GetIdentifier("buttonPanel", "id", "android");
                    LinearLayout custom_button_panel = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(buttonPanelId);

                    var buttonBarStyleId = resources.GetIdentifier("buttonBarStyle", "id", "android");
                    LinearLayout button_bar_style = alert_dialog_show_map.Window.DecorView.FindViewById<LinearLayout>(buttonBarStyleId);

                    var button1Id = resources.GetIdentifier("button1", "id", "android");
                    Button button1 = alert_dialog_show_map.Window.DecorView.FindViewById<Button>(button1Id);

                    var button2Id = resources.GetIdentifier("button2", "id", "android");
                    Button button2 = alert_dialog_show_map.Window.DecorView.FindViewById<Button>(button2Id);

                    var button3Id = resources.GetIdentifier("button3", "id", "android");
                    Button button3 = alert_dialog_show_map.Window.DecorView.FindViewById<Button>(button3Id);


                    // Panel, divider and title colors come from configuration keys shared by the
                    // map, website, email and social dialogs, and the title is forced to bold. A
                    // lookup above that returned null makes the matching call throw, which ends in
                    // the catch of this method.
                    alertTitle.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    topPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDivider.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    title_template.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    alertTitleText.SetTextColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    alertTitleText.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    // The button bar gets a fixed hex color rather than a configuration key.
                    custom_button_panel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                }
            }
            catch (System.Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }
        }

        private void Bodybutton1_Click(object sender, EventArgs e)
        {
            try
            {
                // Builds the call dialog from whichever numbers are non-empty. OnCreate attaches
                // this handler only when phone or mobile is non-empty, so exactly one of the three
                // branches below applies. This dialog is not recolored on old API levels.
                AlertDialog.Builder alert_call = new AlertDialog.Builder(this);
                alert_call.SetTitle(loc.localizedString("alert_call_title"));

                // Both numbers present: a list dialog with three rows instead of a message and
                // buttons. The rows are "label + phone", "label + mobile" and the cancel label, in
                // that order.
                if (evento.phone != "" && evento.mobile != "")
                {
                    String[] options = { loc.localizedString("alert_call_label") + " " + evento.phone, loc.localizedString("alert_call_label") + " " + evento.mobile, loc.localizedString("alert_call_cancel") };
                    alert_call.SetItems(options, delegate (object sender_selection, DialogClickEventArgs args_selection) {
                        switch (args_selection.Which)
                        {
                            // Which is the zero-based row index, so 0 is the phone row and 1 is
                            // the mobile row, following the order of the options array built
                            // above.
                            case 0:
                                Call(evento.phone);
                                break;
                            case 1:
                                Call(evento.mobile);
                                break;
                            // The cancel row and any unexpected index do nothing; a list dialog
                            // closes on its own after a row is picked.
                            case 2:

                                break;
                            default:

                                break;
                        }
                    });
                }

                // Only the landline is set: the message ends with that number and a question mark,
                // and OK dials it. This condition and the next exclude each other and the list
                // branch, so only one branch configures the builder.
                if (evento.phone != "" && evento.mobile == "")
                {
                    alert_call.SetMessage(loc.localizedString("alert_call_message") + evento.phone + "?");
                    alert_call.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                        Call(evento.phone);
                    });
                    alert_call.SetNegativeButton(loc.localizedString("alert_call_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {

                    });
                }

                // Only the mobile number is set: same yes/no shape as the previous branch, dialing
                // the mobile number instead.
                if (evento.phone == "" && evento.mobile != "")
                {
                    alert_call.SetMessage(loc.localizedString("alert_call_message") + evento.mobile + "?");
                    alert_call.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                        Call(evento.mobile);
                    });
                    alert_call.SetNegativeButton(loc.localizedString("alert_call_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {

                    });
                }

                // Create and Show run for all three shapes; unlike the map, website, email and
                // social dialogs, this one keeps the default platform colors.
                AlertDialog alert_dialog_call = alert_call.Create();
                alert_dialog_call.Show();
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }
        }

        private void Bodybutton2_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation dialog before leaving the app for the event's website. OnCreate
                // attaches this handler only when web is non-empty.
                AlertDialog.Builder alert_website = new AlertDialog.Builder(this);
                alert_website.SetTitle(loc.localizedString("alert_internet_title"));
                alert_website.SetMessage(loc.localizedString("alert_internet_message"));
                alert_website.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                    Intent i = new Intent(Intent.ActionView);
                    String url = "";
                    if (evento.web.StartsWith("http://") || evento.web.StartsWith("https://"))
                    {
                        url = evento.web;
                    }
                    else
                    {
                        url = "http://" + evento.web;
                    }
                    i.SetData(Android.Net.Uri.Parse(url));
                    // StartActivity throws when no installed activity handles ACTION_VIEW for this
                    // URI. That case shows a short toast; it cannot reach the outer catch because
                    // this delegate runs after the method has returned.
                    try
                    {
                        StartActivity(i);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
                    }
                });
                alert_website.SetNegativeButton(loc.localizedString("alert_internet_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                });

                AlertDialog alert_dialog_website = alert_website.Create();
                alert_dialog_website.Show();

                // 5.0+ theme it right
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    // Same old-API recoloring as in the map dialog, applied here to the website
                    // dialog's panels, title and button bar.
                    Android.Content.Res.Resources resources = alert_dialog_website.Context.Resources;

                    var alertTitleId = resources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout alertTitle = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(alertTitleId);

                    var topPanelId = resources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout topPanel = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(topPanelId);

                    var titleDividerTopId = resources.GetIdentifier("titleDividerTop", "id", "android");
                    View titleDividerTop = alert_dialog_website.Window.DecorView.FindViewById<View>(titleDividerTopId);

                    var titleDividerId = resources.GetIdentifier("titleDivider", "id", "android");
                    View titleDivider = alert_dialog_website.Window.DecorView.FindViewById<View>(titleDividerId);

                    var parentId = resources.GetIdentifier("title_template", "id", "android");
                    LinearLayout title_template = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(parentId);

                    var iconId = resources.GetIdentifier("icon", "id", "android");
                    ImageView alertIcon = alert_dialog_website.Window.DecorView.FindViewById<ImageView>(iconId);

                    var titleId = resources.GetIdentifier("alertTitle", "id", "android");
                    TextView alertTitleText = alert_dialog_website.Window.DecorView.FindViewById<TextView>(titleId);

                    var contentPanelId = resources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentPanel = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(contentPanelId);


                    var scrollViewId = resources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scroll_view = alert_dialog_website.Window.DecorView.FindViewById<ScrollView>(scrollViewId);

                    var messageId = resources.GetIdentifier("message", "id", "android");
                    Android.Widget.TextView alertMessage = alert_dialog_website.Window.DecorView.FindViewById<TextView>(messageId);

                    var customPanelId = resources.GetIdentifier("customPanel", "id", "android");
                    Android.Widget.FrameLayout custom_panel = alert_dialog_website.Window.DecorView.FindViewById<FrameLayout>(customPanelId);

                    var customId = resources.GetIdentifier("custom", "id", "android");
                    Android.Widget.FrameLayout content_container = alert_dialog_website.Window.DecorView.FindViewById<FrameLayout>(customId);

                    var buttonPanelId = resources.GetIdentifier("buttonPanel", "id", "android");
                    Android.Widget.LinearLayout custom_button_panel = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(buttonPanelId);

                    var buttonBarStyleId = resources.GetIdentifier("buttonBarStyle", "id", "android");
                    Android.Widget.LinearLayout button_bar_style = alert_dialog_website.Window.DecorView.FindViewById<LinearLayout>(buttonBarStyleId);

                    var button1Id = resources.GetIdentifier("button1", "id", "android");
                    Android.Widget.Button button1 = alert_dialog_website.Window.DecorView.FindViewById<Button>(button1Id);

                    var button2Id = resources.GetIdentifier("button2", "id", "android");
                    Android.Widget.Button button2 = alert_dialog_website.Window.DecorView.FindViewById<Button>(button2Id);

                    var button3Id = resources.GetIdentifier("button3", "id", "android");
                    Android.Widget.Button button3 = alert_dialog_website.Window.DecorView.FindViewById<Button>(button3Id);


                    alertTitle.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    topPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDivider.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    title_template.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    alertTitleText.SetTextColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    alertTitleText.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    custom_button_panel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                }
            }
            catch (System.Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }
        }

        private void Bodybutton3_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation dialog before opening a mail app. OnCreate attaches this handler
                // only when email is non-empty.
                AlertDialog.Builder alert_email = new AlertDialog.Builder(this);
                alert_email.SetTitle(loc.localizedString("alert_email_title"));
                alert_email.SetMessage(loc.localizedString("alert_email_message"));
                alert_email.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                    // The email operation is logged for this event id before the intent starts, so
                    // it is recorded even when no mail app is installed.
                    AppVociiOS.AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventEmail, evento.id);
                    // ACTION_SENDTO with a mailto URI built by Uri.FromParts, which takes the
                    // address as the scheme-specific part and encodes it, so only apps that handle
                    // mailto are offered.
                    Intent intent = new Intent(Intent.ActionSendto, Android.Net.Uri.FromParts("mailto", evento.email, null));
                    // A missing mail handler makes StartActivity throw; the user gets a toast
                    // instead of an error.
                    try
                    {
                        StartActivity(intent);
                    }
                    catch (Exception ex)
                    {
                        Toast.MakeText(this, loc.localizedString("toast_no_email_intent"), ToastLength.Short).Show();
                    }
                });
                alert_email.SetNegativeButton(loc.localizedString("alert_email_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {

                });

                AlertDialog alert_dialog_email = alert_email.Create();
                alert_dialog_email.Show();

                // 5.0+ theme it right
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    // Same old-API recoloring as in the map dialog, applied to the email dialog.
                    Android.Content.Res.Resources resources = alert_dialog_email.Context.Resources;

                    var alertTitleId = resources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout alertTitle = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(alertTitleId);

                    var topPanelId = resources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout topPanel = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(topPanelId);

                    var titleDividerTopId = resources.GetIdentifier("titleDividerTop", "id", "android");
                    View titleDividerTop = alert_dialog_email.Window.DecorView.FindViewById<View>(titleDividerTopId);

                    var titleDividerId = resources.GetIdentifier("titleDivider", "id", "android");
                    View titleDivider = alert_dialog_email.Window.DecorView.FindViewById<View>(titleDividerId);

                    var parentId = resources.GetIdentifier("title_template", "id", "android");
                    LinearLayout title_template = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(parentId);

                    var iconId = resources.GetIdentifier("icon", "id", "android");
                    ImageView alertIcon = alert_dialog_email.Window.DecorView.FindViewById<ImageView>(iconId);

                    var titleId = resources.GetIdentifier("alertTitle", "id", "android");
                    TextView alertTitleText = alert_dialog_email.Window.DecorView.FindViewById<TextView>(titleId);

                    var contentPanelId = resources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentPanel = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(contentPanelId);

                    var scrollViewId = resources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scroll_view = alert_dialog_email.Window.DecorView.FindViewById<ScrollView>(scrollViewId);

                    var messageId = resources.GetIdentifier("message", "id", "android");
                    Android.Widget.TextView alertMessage = alert_dialog_email.Window.DecorView.FindViewById<TextView>(messageId);

                    var customPanelId = resources.GetIdentifier("customPanel", "id", "android");
                    Android.Widget.FrameLayout custom_panel = alert_dialog_email.Window.DecorView.FindViewById<FrameLayout>(customPanelId);

                    var customId = resources.GetIdentifier("custom", "id", "android");
                    Android.Widget.FrameLayout content_container = alert_dialog_email.Window.DecorView.FindViewById<FrameLayout>(customId);

                    var buttonPanelId = resources.GetIdentifier("buttonPanel", "id", "android");
                    Android.Widget.LinearLayout custom_button_panel = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(buttonPanelId);

                    var buttonBarStyleId = resources.GetIdentifier("buttonBarStyle", "id", "android");
                    Android.Widget.LinearLayout button_bar_style = alert_dialog_email.Window.DecorView.FindViewById<LinearLayout>(buttonBarStyleId);

                    var button1Id = resources.GetIdentifier("button1", "id", "android");
                    Android.Widget.Button button1 = alert_dialog_email.Window.DecorView.FindViewById<Button>(button1Id);

                    var button2Id = resources.GetIdentifier("button2", "id", "android");
                    Android.Widget.Button button2 = alert_dialog_email.Window.DecorView.FindViewById<Button>(button2Id);

                    var button3Id = resources.GetIdentifier("button3", "id", "android");
                    Android.Widget.Button button3 = alert_dialog_email.Window.DecorView.FindViewById<Button>(button3Id);


                    alertTitle.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    topPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDivider.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    title_template.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    alertTitleText.SetTextColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    alertTitleText.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    custom_button_panel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                }
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }
        }

        private void Bodybutton4_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog shape depends on which social handles exist. OnCreate attaches this
                // handler only when facebook or twitter is non-empty, so the if/else-if chain
                // below always selects a branch.
                AlertDialog.Builder alert_social = new AlertDialog.Builder(this);
                // Both handles present: a titled list with row 0 for Facebook, row 1 for Twitter
                // and row 2 as cancel. Only one handle present: a yes/no dialog for that service
                // alone.
                if (evento.facebook != "" && evento.twitter != "")
                {
                    alert_social.SetTitle(loc.localizedString("alert_social_title"));

                    String[] options = { loc.localizedString("alert_social_label1"), loc.localizedString("alert_social_label2"), loc.localizedString("alert_social_label3") };

                    // Which is the zero-based row index into options; row 2 and any other index do
                    // nothing beyond the automatic close.
                    alert_social.SetItems(options, delegate (object sender_selection, DialogClickEventArgs args_selection) {
                        switch (args_selection.Which)
                        {
                            case 0:
                                getOpenFacebookIntent(evento.facebook);
                                break;
                            case 1:
                                getOpenTwitterIntent(evento.twitter);
                                break;
                            case 2:

                                break;
                            default:

                                break;
                        }
                    });
                }
                else if (evento.facebook != "" && evento.twitter == "")
                {
                    alert_social.SetTitle(loc.localizedString("alert_facebook_title"));
                    alert_social.SetMessage(loc.localizedString("alert_facebook_message"));
                    alert_social.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                        getOpenFacebookIntent(evento.facebook);
                    });
                    alert_social.SetNegativeButton(loc.localizedString("alert_facebook_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                    });

                }
                else if (evento.facebook == "" && evento.twitter != "")
                {
                    alert_social.SetTitle(loc.localizedString("alert_twitter_title"));
                    alert_social.SetMessage(loc.localizedString("alert_twitter_message"));
                    alert_social.SetPositiveButton("OK", delegate (object sender_dialog, DialogClickEventArgs args_dialog) {
                        getOpenTwitterIntent(evento.twitter);
                    });
                    alert_social.SetNegativeButton(loc.localizedString("alert_twitter_cancel"), delegate (object sender_dialog, DialogClickEventArgs args_dialog) {

                    });

                }
                AlertDialog alert_dialog_social = alert_social.Create();
                alert_dialog_social.Show();

                // 5.0+ theme it right
                if ((int)Android.OS.Build.VERSION.SdkInt < 21)
                {
                    Android.Content.Res.Resources resources = alert_dialog_social.Context.Resources;

                    var alertTitleId = resources.GetIdentifier("parentPanel", "id", "android");
                    LinearLayout alertTitle = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(alertTitleId);

                    var topPanelId = resources.GetIdentifier("topPanel", "id", "android");
                    LinearLayout topPanel = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(topPanelId);

                    var titleDividerTopId = resources.GetIdentifier("titleDividerTop", "id", "android");
                    View titleDividerTop = alert_dialog_social.Window.DecorView.FindViewById<View>(titleDividerTopId);

                    var titleDividerId = resources.GetIdentifier("titleDivider", "id", "android");
                    View titleDivider = alert_dialog_social.Window.DecorView.FindViewById<View>(titleDividerId);

                    var parentId = resources.GetIdentifier("title_template", "id", "android");
                    LinearLayout title_template = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(parentId);

                    var iconId = resources.GetIdentifier("icon", "id", "android");
                    ImageView alertIcon = alert_dialog_social.Window.DecorView.FindViewById<ImageView>(iconId);

                    var titleId = resources.GetIdentifier("alertTitle", "id", "android");
                    TextView alertTitleText = alert_dialog_social.Window.DecorView.FindViewById<TextView>(titleId);

                    var contentPanelId = resources.GetIdentifier("contentPanel", "id", "android");
                    LinearLayout contentPanel = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(contentPanelId);

                    var scrollViewId = resources.GetIdentifier("scrollView", "id", "android");
                    ScrollView scroll_view = alert_dialog_social.Window.DecorView.FindViewById<ScrollView>(scrollViewId);

                    var messageId = resources.GetIdentifier("message", "id", "android");
                    Android.Widget.TextView alertMessage = alert_dialog_social.Window.DecorView.FindViewById<TextView>(messageId);

                    var customPanelId = resources.GetIdentifier("customPanel", "id", "android");
                    Android.Widget.FrameLayout custom_panel = alert_dialog_social.Window.DecorView.FindViewById<FrameLayout>(customPanelId);

                    var customId = resources.GetIdentifier("custom", "id", "android");
                    Android.Widget.FrameLayout content_container = alert_dialog_social.Window.DecorView.FindViewById<FrameLayout>(customId);

                    var buttonPanelId = resources.GetIdentifier("buttonPanel", "id", "android");
                    Android.Widget.LinearLayout custom_button_panel = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(buttonPanelId);

                    var buttonBarStyleId = resources.GetIdentifier("buttonBarStyle", "id", "android");
                    Android.Widget.LinearLayout button_bar_style = alert_dialog_social.Window.DecorView.FindViewById<LinearLayout>(buttonBarStyleId);

                    var button1Id = resources.GetIdentifier("button1", "id", "android");
                    Android.Widget.Button button1 = alert_dialog_social.Window.DecorView.FindViewById<Button>(button1Id);

                    var button2Id = resources.GetIdentifier("button2", "id", "android");
                    Android.Widget.Button button2 = alert_dialog_social.Window.DecorView.FindViewById<Button>(button2Id);

                    var button3Id = resources.GetIdentifier("button3", "id", "android");
                    Android.Widget.Button button3 = alert_dialog_social.Window.DecorView.FindViewById<Button>(button3Id);


                    alertTitle.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                    topPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                    titleDivider.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                    title_template.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                    alertTitleText.SetTextColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                    alertTitleText.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                    contentPanel.SetBackgroundColor(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                    // On old API levels the list variant gets a tinted divider and a divider
                    // height, while the yes/no variants get the fixed button-bar color; no buttons
                    // were set on the list variant.
                    if (evento.facebook != "" && evento.twitter != "")
                    {
                        // The dialog's ListView exists only because SetItems was used in this
                        // branch, and the divider drawable uses the configured list divider color.
                        using (Android.Graphics.Drawables.ColorDrawable colorDrawable = new Android.Graphics.Drawables.ColorDrawable(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider")))
                        {
                            alert_dialog_social.ListView.Divider = colorDrawable;
                        }
                    }
                    // Exactly one handle set means the yes/no variant is on screen, the only
                    // variant with a button panel to recolor.
                    if ((evento.facebook != "" && evento.twitter == "") || (evento.facebook == "" && evento.twitter != ""))
                    {
                        custom_button_panel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                    }


                    // The height is applied after the Divider drawable because ListView resets the
                    // divider height from the drawable whenever a divider is assigned; setting the
                    // height first would lose the configured value.
                    if (evento.facebook != "" && evento.twitter != "")
                    {
                        alert_dialog_social.ListView.DividerHeight = AppVociiOS.AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height");
                    }
                }
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }

        }

        public void showMap()
        {

            // Shows the HUD with the singleton's title and message while the map activity starts;
            // OnResume hides it once this screen is in front again.
            SKProgressHud.SharedInstance.Show(AppVociiOS.AppVociSingleton.Instance.hud_title, AppVociiOS.AppVociSingleton.Instance.hud_message, true);

            // memorizza la scelta
            AppVociiOS.AppVociSingleton.Instance.mapFromDetail = true;

            //salvo stringa condivisa
            List<Com_partner_event_mobile> s = new List<Com_partner_event_mobile>();
            // The event goes into the singleton's object store as a one-element list. Only the key
            // returned by storeObject travels in the intent, not the object itself.
            s.Add(evento);
            // Type code placed first in the extra list, ahead of the store key.
            string type = "E";
            // Key under which the singleton stored the list; the receiving screen needs it to
            // fetch the event back.
            string _guid = singleton.storeObject(s);
            List<String> data = new List<string>();
            data.Add(type);
            data.Add(_guid);
            Intent i = new Intent(this, typeof(MapActivity_v4));
            // The extra named data is a string list of [type, key]. This class's own OnCreate, by
            // contrast, reads data as a single string key.
            i.PutStringArrayListExtra("data", data);
            StartActivity(i);
        }

        private void Call(String number)
        {
            try
            {
                // The call is logged for this event id before dialing, so it is recorded even when
                // the intent then fails.
                AppVociiOS.AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventCall, evento.id);
                // ACTION_CALL dials without the dialer asking first and requires the CALL_PHONE
                // permission. The number is appended after tel: as it is stored.
                Intent callIntent = new Intent(Intent.ActionCall);
                String uri = "tel:" + number;
                callIntent.SetData(Android.Net.Uri.Parse(uri));
                // A missing permission or a device with no handler for tel: URIs makes
                // StartActivity throw; the inner catch turns that into a toast.
                try
                {
                    StartActivity(callIntent);
                }
                catch (Exception ex)
                {
                    Toast.MakeText(this, loc.localizedString("toast_no_call_intent"), ToastLength.Short).Show();
                }

            }
            catch (Exception ex)
            {
                // The outer catch covers the logger call and the URI parsing above the inner try.
                SKAndroidHelper.manageException(ex, this);
            }
        }

        private void getOpenFacebookIntent(String page_id_or_name)
        {
            // The social operation is logged for this event id before any intent is built,
            // whichever branch then opens the page.
            AppVociiOS.AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventSocial, evento.id);
            Intent intent = null;
            // The stored value is passed through SKUtils.getLastUrlPart, and only its result is
            // appended to the Facebook addresses below.
            page_id_or_name = SKUtils.getLastUrlPart(page_id_or_name);
            try
            {
                this.PackageManager.GetPackageInfo("com.facebook.katana", 0);
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("fb://facewebmodal/f?href=https://www.facebook.com/" + page_id_or_name));
            }
            catch (Exception ex)
            {
                // Any exception from the package lookup selects the plain web page address, which
                // a browser can open instead.
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://www.facebook.com/" + page_id_or_name));
            }
            // StartActivity can still fail when no activity handles the chosen URI; that shows the
            // Facebook toast.
            try
            {
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, loc.localizedString("toast_no_facebook_intent"), ToastLength.Short).Show();
            }

        }

        private void getOpenTwitterIntent(String userid)
        {
            // Logs the same social operation as the Facebook path, so both services share one log
            // type.
            AppVociiOS.AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventSocial, evento.id);
            Intent intent = null;
            // The handle is passed through SKUtils.getLastUrlPart before it is used in either URI.
            userid = SKUtils.getLastUrlPart(userid);
            try
            {
                this.PackageManager.GetPackageInfo("com.twitter.android", 0);
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("twitter://user?user_id=" + userid));
                // NewTask is added only for the app URI; the web fallback is started without extra
                // flags.
                intent.AddFlags(ActivityFlags.NewTask);
            }
            catch (Exception ex)
            {
                // Fallback to the web profile address when the package lookup throws.
                intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse("https://twitter.com/" + userid));
            }
            try
            {
                StartActivity(intent);
            }
            catch (Exception ex)
            {
                Toast.MakeText(this, loc.localizedString("toast_no_twitter_intent"), ToastLength.Short).Show();
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            /* Early exit without further initialization because OnCreate will be called again.
            * The event was triggered by a configuration change.
            */
            if (isCreateInterrupted)
            {
                return;
            }

            try
            {
                // Entry counterpart of the slide animation used in OnBackPressed, applied only
                // when animation_slide is configured.
                if (AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
                {
                    OverridePendingTransition(Resource.Animation.slidein_down, Resource.Animation.slideout_down);
                }

                // The layout must be inflated before any FindViewById call below. The event is
                // resolved after this line but before any view is touched.
                SetContentView(Resource.Layout.Main2);

                // parse data parameter
                if (this.Intent != null)
                {
                    // The extra is a single string key into the singleton's object store. A
                    // missing intent or a missing extra leaves evento as it was.
                    String data = this.Intent.GetStringExtra("data");
                    if (data != null)
                    {
                        // The store is consulted only while evento is unset, so an object assigned
                        // from outside takes priority over the intent.
                        if (evento == null)
                        {
                            // The stored object is cast directly. A non-null object of another
                            // type would throw here and end in the catch at the bottom of
                            // OnCreate.
                            evento = (TaltaDex.Com_partner_event_mobile)AppVociiOS.AppVociSingleton.Instance.getStoredObject(data);
                            if (evento != null)
                            {
                                AppVociiOS.AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.EventSelected, evento.id);
                            }
                        }
                    }
                }

                // Without an event nothing can be shown, so the error is logged and the activity
                // finishes before any view is bound.
                if (evento == null) { log.ierror("EVENT IS NULL"); Finish(); return; }

                // GUI
                LinearLayout baselayout = FindViewById<LinearLayout>(Resource.Id.baselayout);
                // The support action bar provided by the base activity; it is recolored, given a
                // tinted back icon and titled with the event title below.
                var actionBar = SupportActionBar;

                ScrollView scrollview = FindViewById<ScrollView>(Resource.Id.scrollview);
                LinearLayout immagine_top_container = FindViewById<LinearLayout>(Resource.Id.immagine_top_container);
                ImageView immagine_top = FindViewById<ImageView>(Resource.Id.immagine_top);
                LinearLayout immagine_top_line = FindViewById<LinearLayout>(Resource.Id.immagine_top_line);

                LinearLayout body1 = FindViewById<LinearLayout>(Resource.Id.body1);
                TextView body1title = FindViewById<TextView>(Resource.Id.body1title);
                TextView body1address = FindViewById<TextView>(Resource.Id.body1address);

                ImageButton bodybutton0 = FindViewById<ImageButton>(Resource.Id.bodybutton0);
                ImageButton bodybutton1 = FindViewById<ImageButton>(Resource.Id.bodybutton1);
                ImageButton bodybutton2 = FindViewById<ImageButton>(Resource.Id.bodybutton2);
                ImageButton bodybutton3 = FindViewById<ImageButton>(Resource.Id.bodybutton3);
                ImageButton bodybutton4 = FindViewById<ImageButton>(Resource.Id.bodybutton4);

                LinearLayout go_number1 = FindViewById<LinearLayout>(Resource.Id.go_number1);
                LinearLayout go_number2 = FindViewById<LinearLayout>(Resource.Id.go_number2);
                TextView go_number1_data = FindViewById<TextView>(Resource.Id.go_number1_data);
                TextView go_number1_number = FindViewById<TextView>(Resource.Id.go_number1_number);
                TextView go_number2_data = FindViewById<TextView>(Resource.Id.go_number2_data);
                TextView go_number2_number = FindViewById<TextView>(Resource.Id.go_number2_number);

                LinearLayout go_mail1 = FindViewById<LinearLayout>(Resource.Id.go_mail1);
                TextView go_mail1_data = FindViewById<TextView>(Resource.Id.go_mail1_data);
                TextView go_mail1_email = FindViewById<TextView>(Resource.Id.go_mail1_email);

                LinearLayout go_website1 = FindViewById<LinearLayout>(Resource.Id.go_website1);
                TextView go_website1_data = FindViewById<TextView>(Resource.Id.go_website1_data);
                TextView go_website1_website = FindViewById<TextView>(Resource.Id.go_website1_website);

                LinearLayout go_twitter1 = FindViewById<LinearLayout>(Resource.Id.go_twitter1);
                TextView go_twitter1_data = FindViewById<TextView>(Resource.Id.go_twitter1_data);
                TextView go_twitter1_twitter = FindViewById<TextView>(Resource.Id.go_twitter1_twitter);

                LinearLayout date1 = FindViewById<LinearLayout>(Resource.Id.date1);
                TextView titleDate1 = FindViewById<TextView>(Resource.Id.date1_title);
                LinearLayout date2 = FindViewById<LinearLayout>(Resource.Id.date2);
                LinearLayout date4 = FindViewById<LinearLayout>(Resource.Id.date4);
                TextView body2_label = FindViewById<TextView>(Resource.Id.body2_label);
                LinearLayout body2 = FindViewById<LinearLayout>(Resource.Id.body2);
                ProgressBar progress = FindViewById<ProgressBar>(Resource.Id.content_progress);
                LinearLayout date3 = FindViewById<LinearLayout>(Resource.Id.date3);
                TextView date3_content = FindViewById<TextView>(Resource.Id.date3_content);
                TextView date3_content2 = FindViewById<TextView>(Resource.Id.date3_content2);

                WebView content_1 = FindViewById<WebView>(Resource.Id.content_1);

                // Use this to set toolbar background color
                using (Android.Graphics.Drawables.GradientDrawable colorDrawable = new Android.Graphics.Drawables.GradientDrawable())
                {
                    // The action-bar background is a GradientDrawable filled with the configured
                    // list-screen action-bar color.
                    colorDrawable.SetColor((int)AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
                    actionBar.SetBackgroundDrawable(colorDrawable);
                }

                // To set the up indicator
                using (Android.Graphics.Drawables.Drawable drawable_back = Resources.GetDrawable(Resource.Drawable.icon_back))
                {
                    // SrcAtop tinting keeps the alpha shape of the back icon and replaces only its
                    // color.
                    drawable_back.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_backbutton_searchcollapsed_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                    actionBar.SetHomeAsUpIndicator(drawable_back);
                }

                // Shared decode options for every icon in OnCreate. InSampleSize 2 halves each
                // dimension, so a 96×96 source decodes at 48×48 before CreateScaledBitmap brings
                // it to the configured icon size.
                Android.Graphics.BitmapFactory.Options bmpFactory1 = new Android.Graphics.BitmapFactory.Options();
                bmpFactory1.InPurgeable = true;
                bmpFactory1.InInputShareable = true;
                bmpFactory1.InSampleSize = 2;

                using (Android.Graphics.Bitmap w1bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.document_preferences, bmpFactory1))
                {
                    // Each enabled-state icon is decoded, scaled to the configured width and
                    // height, wrapped in a BitmapDrawable and tinted. The map icon uses the
                    // bodybutton0 color key.
                    using (Android.Graphics.Drawables.Drawable w1bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w1bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        w1bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton0_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                        bodybutton0.SetImageDrawable(w1bitmapresized);
                    }
                }

                //Resize image
                using (Android.Graphics.Bitmap w2bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.phone, bmpFactory1))
                {
                    using (Android.Graphics.Drawables.Drawable w2bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w2bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        w2bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                        bodybutton1.SetImageDrawable(w2bitmapresized);
                    }
                }

                using (Android.Graphics.Bitmap w3bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.global_network, bmpFactory1))
                {
                    using (Android.Graphics.Drawables.Drawable w3bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w3bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        // The website, email and social icons share the bodybutton1 color key with
                        // the phone icon.
                        w3bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                        bodybutton2.SetImageDrawable(w3bitmapresized);
                    }
                }

                using (Android.Graphics.Bitmap w4bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.mail, bmpFactory1))
                {
                    using (Android.Graphics.Drawables.Drawable w4bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w4bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                    {
                        w4bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                        bodybutton3.SetImageDrawable(w4bitmapresized);
                    }
                }

                // Picks the social icon: both handles give the combined social icon, only facebook
                // gives facebook_32, and anything else gives the twitter icon. The else branch
                // also runs when both are empty, but the disabled social icon set further down
                // then replaces it.
                if (evento.facebook != "" && evento.twitter != "")
                {

                    using (Android.Graphics.Bitmap w5bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.social, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable w5bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w5bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            w5bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton4.SetImageDrawable(w5bitmapresized);
                        }
                    }

                }
                else if (evento.facebook != "" && evento.twitter == "")
                {

                    using (Android.Graphics.Bitmap w5bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.facebook_32, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable w5bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w5bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            w5bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton4.SetImageDrawable(w5bitmapresized);
                        }
                    }
                }
                else
                {

                    using (Android.Graphics.Bitmap w5bitmap = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.twitter, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable w5bitmapresized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(w5bitmap, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            w5bitmapresized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton4.SetImageDrawable(w5bitmapresized);
                        }
                    }
                }

                // CenterCrop fills the header box completely and crops whatever overflows, since
                // the box height is fixed below rather than following the image.
                immagine_top.SetScaleType(ImageView.ScaleType.CenterCrop);

                // carica immagine from network
                String urlStr = evento.image_1;
                // The progress bar is hidden before any image request, so the else branch below
                // only sets the same state again.
                progress.Visibility = ViewStates.Gone;
                if (urlStr != "")
                {
                    IUrlImageViewCallback callback = this;
                    // EscapeUriString percent-encodes characters such as spaces, for example "a
                    // b.jpg" becomes "a%20b.jpg". The encoded string is used both for the cache
                    // path and for the address.
                    String encodedUrlStr = System.Uri.EscapeUriString(urlStr);
                    // The final address comes from getServiceAddressForImage, which receives the
                    // cache path computed for the encoded URL together with the encoded URL
                    // itself.
                    String toshow = AppVociiOS.AppVociSingleton.getServiceAddressForImage(AppVociiOS.AppVociSingleton.getShopImageCachePath(encodedUrlStr), encodedUrlStr);
                    // UrlImageViewHelper shows placeholder1 until the download finishes and then
                    // calls OnLoaded on this activity through callback.
                    UrlImageViewHelper.SetUrlDrawable(immagine_top, toshow, Resource.Drawable.placeholder1, callback);
                }
                else
                {
                    progress.Visibility = ViewStates.Gone;
                }

                // The title is set as plain text first, so the SpannableString below can be built
                // from it and assigned back as the formatted title.
                actionBar.Title = evento.title;
                SpannableString SpanString = new SpannableString(actionBar.Title);
                // The span runs from 0 to the full length, so every character gets the configured
                // color; InclusiveInclusive also extends it to text inserted at either end.
                SpanString.SetSpan(new ForegroundColorSpan(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_actionbar_text_color")), 0, SpanString.Length(), SpanTypes.InclusiveInclusive);
                actionBar.TitleFormatted = SpanString;

                body1title.Text = evento.title;
                // Address line: address "A" with city "B" gives "A - B", and a single value is
                // shown alone. When both are empty the text is not set here and the view is hidden
                // further down.
                if (evento.address != "" || evento.city != "")
                {
                    if (evento.address != "" && evento.city != "")
                    {
                        body1address.Text = evento.address + " - " + evento.city;
                    }
                    else if (evento.address != "" && evento.city == "")
                    {
                        body1address.Text = evento.address;
                    }
                    else
                    {
                        body1address.Text = evento.city;
                    }
                }

                // Each contact row is filled only when its value is non-empty; the empty rows are
                // hidden further down, after the buttons are configured.
                if (evento.phone != "")
                {
                    go_number1_data.Text = loc.localizedString("label_telefono_title");

                    go_number1_number.Text = evento.phone;
                }

                if (evento.mobile != "")
                {
                    go_number2_data.Text = loc.localizedString("label_cell_title");

                    go_number2_number.Text = evento.mobile;
                }

                if (evento.email != "")
                {
                    go_mail1_data.Text = loc.localizedString("label_email_title");

                    go_mail1_email.Text = evento.email;
                }

                if (evento.web != "")
                {
                    go_website1_data.Text = loc.localizedString("label_web_title");

                    go_website1_website.Text = evento.web;
                }

                // The Twitter row shows the handle, not a link; the social button opens the
                // profile.
                if (evento.twitter != "")
                {
                    go_twitter1_data.Text = loc.localizedString("label_twitter_title");

                    String _username = "";
                    // Ensures exactly one leading @: "name" becomes "@name" and "@name" stays as
                    // it is. Substring(0, 1) only runs inside the non-empty check, so the string
                    // has at least one character.
                    if (evento.twitter.Substring(0, 1) == "@")
                    {
                        _username = evento.twitter;
                    }
                    else
                    {
                        _username = "@" + evento.twitter;
                    }
                    go_twitter1_twitter.Text = _username;
                }

                // Either bound is optional. With only date_start, the first line reads the "from"
                // label plus the date and the second is emptied; with only date_end, the reverse.
                // Both dates use the "D" format passed to SKUtils.dateToStringWithFormat.
                if (evento.date_start.HasValue || evento.date_end.HasValue)
                {
                    titleDate1.Text = loc.localizedString("label_date");
                    if (evento.date_start.HasValue)
                    {
                        date3_content.Text = loc.localizedString("label_date_from") + " " + SKUtils.dateToStringWithFormat(evento.date_start, "D");
                    }
                    else
                    {
                        date3_content.Text = "";
                    }

                    if (evento.date_end.HasValue)
                    {
                        date3_content2.Text = loc.localizedString("label_date_to") + " " + SKUtils.dateToStringWithFormat(evento.date_end, "D");
                    }
                    else
                    {
                        date3_content2.Text = "";
                    }
                }

                // SKProperties is queried under detailscreen_label_informazioni, and the localized
                // label_informazioni string is given to it as the default.
                if (evento.content_1 != "")
                {
                    body2_label.Text = SKProperties.GetValue("detailscreen_label_informazioni", loc.localizedString("label_informazioni"));
                }

                //modification to replace method
                scrollview.VerticalFadingEdgeEnabled = AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_shadows");
                // The fading edge follows configuration, while the scroll bar is always off.
                scrollview.VerticalScrollBarEnabled = false;

                // The top padding is the value the helper returns for
                // actionbar_height_for_scrolling minus convertDpToPx(20). For example, 168 and 60
                // give 108 pixels, so content starts just below the action bar.
                baselayout.SetPadding(0, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("actionbar_height_for_scrolling") - AppVociiOS.AppVociSingleton.convertDpToPx(20), 0, 0);
                if (AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("detailscreen_actionbar_backbutton"))
                {
                    actionBar.SetDisplayHomeAsUpEnabled(true);
                }

                // With no image URL the whole header container is hidden, not just the ImageView,
                // so no empty space is left.
                if (evento.image_1 == "")
                {
                    immagine_top_container.Visibility = ViewStates.Gone;
                }

                //inizio dim: the screen width, since the scroll view has no width before layout
                int dim1 = (int)((Resources.DisplayMetrics.WidthPixels / 640f) * 390f);
                //fine dim

                LinearLayout.LayoutParams imgparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, dim1);
                // The header height follows the screen width at a 640:390 ratio. On a
                // 1080-pixel-wide screen, 1080 / 640 = 1.6875, and 1.6875 × 390 = 658.125, which
                // truncates to 658 pixels.
                immagine_top.LayoutParameters = imgparams;

                // A non-zero configured height replaces the ratio-based one, and 0 keeps dim1. The
                // test reads the key through setIntFromConfiguration, while the applied height
                // goes through setDpFromConfigurationAndConvertInPx.
                if (AppVociiOS.AppVociSingleton.setIntFromConfiguration("detailscreen_immagine_top_height") != 0)
                {
                    LinearLayout.LayoutParams imgparams1 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_immagine_top_height"));
                    immagine_top.LayoutParameters = imgparams1;
                }
                // The separator under the header gets a full-width layout with its height from
                // configuration.
                LinearLayout.LayoutParams imglinesparams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_bodyline_height"));
                immagine_top_line.LayoutParameters = imglinesparams;

                // Text sizes come from integer configuration values assigned to TextSize.
                body1title.TextSize = AppVociiOS.AppVociSingleton.setIntFromConfiguration("detailscreen_body_title_textsize");
                body1address.TextSize = AppVociiOS.AppVociSingleton.setIntFromConfiguration("detailscreen_body_address_textsize");

                // Mirrors the address-building condition above: with neither value there is no
                // text, so the line is hidden.
                if (evento.address == "" && evento.city == "")
                {
                    body1address.Visibility = ViewStates.Gone;
                }

                // Without a header image the title block gets a 15 dp top margin in place of the
                // hidden image container.
                if (evento.image_1 == "")
                {
                    LinearLayout.LayoutParams params2 = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.WrapContent);
                    params2.SetMargins(0, AppVociiOS.AppVociSingleton.convertDpToPx(15), 0, 0);
                    body1.LayoutParameters = params2;
                }

                // A coordinate exactly equal to 0 counts as missing, so latitude 0 with any
                // longitude disables the map button. It is also disabled whenever detailFromMap is
                // true, so showMap cannot start from a detail screen opened from the map.
                if (evento.latitude == 0 || evento.longitude == 0 || (AppVociiOS.AppVociSingleton.Instance.detailFromMap == true))
                {
                    using (Android.Graphics.Bitmap btnImageSource = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.document_preferences, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable btnImageResized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(btnImageSource, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            btnImageResized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton0.SetImageDrawable(btnImageResized);
                        }
                    }
                    // A disabled button keeps a re-tinted icon in the disabled color, gets no
                    // handler and is made non-clickable.
                    bodybutton0.Clickable = false;
                }
                else
                {
                    // Attaching a click handler makes the view clickable, so the enabled branches
                    // need no explicit Clickable assignment.
                    bodybutton0.Click += new EventHandler(Bodybutton0_Click);
                }

                // The call button is disabled only when both numbers are empty, which guarantees
                // that Bodybutton1_Click always finds at least one number.
                if (evento.phone == "" && evento.mobile == "")
                {
                    using (Android.Graphics.Bitmap btnImageSource = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.phone, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable btnImageResized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(btnImageSource, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            btnImageResized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton1.SetImageDrawable(btnImageResized);
                        }
                    }
                    bodybutton1.Clickable = false;
                }
                else
                {
                    bodybutton1.Click += new EventHandler(Bodybutton1_Click);
                }

                // An empty web value disables the website button, so Bodybutton2_Click never runs
                // with an empty address.
                if (evento.web == "")
                {
                    using (Android.Graphics.Bitmap btnImageSource = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.global_network, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable btnImageResized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(btnImageSource, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            btnImageResized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton2.SetImageDrawable(btnImageResized);
                        }
                    }

                    bodybutton2.Clickable = false;
                }
                else
                {
                    bodybutton2.Click += new EventHandler(Bodybutton2_Click);
                }

                // An empty email disables the email button, so the mailto intent is only built for
                // a non-empty address.
                if (evento.email == "")
                {
                    using (Android.Graphics.Bitmap btnImageSource = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.mail, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable btnImageResized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(btnImageSource, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            btnImageResized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton3.SetImageDrawable(btnImageResized);
                        }
                    }

                    bodybutton3.Clickable = false;
                }
                else
                {
                    bodybutton3.Click += new EventHandler(Bodybutton3_Click);
                }

                // The social button is disabled only when both handles are empty; the disabled
                // social icon then replaces the twitter icon chosen earlier by the else branch.
                if (evento.facebook == "" && evento.twitter == "")
                {
                    using (Android.Graphics.Bitmap btnImageSource = Android.Graphics.BitmapFactory.DecodeResource(Resources, Resource.Drawable.social, bmpFactory1))
                    {
                        using (Android.Graphics.Drawables.Drawable btnImageResized = new Android.Graphics.Drawables.BitmapDrawable(Resources, Android.Graphics.Bitmap.CreateScaledBitmap(btnImageSource, AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_width"), AppVociiOS.AppVociSingleton.setDpFromConfigurationAndConvertInPx("detailscreen_buttons_icon_height"), true)))
                        {
                            btnImageResized.SetColorFilter(AppVociiOS.AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), Android.Graphics.PorterDuff.Mode.SrcAtop);
                            bodybutton4.SetImageDrawable(btnImageResized);
                        }
                    }

                    bodybutton4.Clickable = false;
                }
                else
                {
                    bodybutton4.Click += new EventHandler(Bodybutton4_Click);
                }

                // Empty contact values hide their whole row, label included, using the same
                // empty-string tests as the filling code above.
                if (evento.phone == "")
                {
                    go_number1.Visibility = ViewStates.Gone;
                }

                if (evento.mobile == "")
                {
                    go_number2.Visibility = ViewStates.Gone;
                }

                if (evento.email == "")
                {
                    go_mail1.Visibility = ViewStates.Gone;
                }

                if (evento.web == "")
                {
                    go_website1.Visibility = ViewStates.Gone;
                }

                if (evento.twitter == "")
                {
                    go_twitter1.Visibility = ViewStates.Gone;
                }

                // == null on these nullable dates is the same test as !HasValue, so this is the
                // exact opposite of the condition that filled the date texts above.
                if (evento.date_start == null && evento.date_end == null)
                {
                    date1.Visibility = ViewStates.Gone;
                    date3.Visibility = ViewStates.Gone;
                    date2.Visibility = ViewStates.Gone;
                }
                else
                {
                    titleDate1.TextSize = AppVociiOS.AppVociSingleton.setIntFromConfiguration("detailscreen_label_orari_textsize");
                }

                // Without description HTML the WebView, its label row and the body block are all
                // hidden, and no page is loaded.
                if (evento.content_1 == "")
                {
                    content_1.Visibility = ViewStates.Gone;
                    date4.Visibility = ViewStates.Gone;
                    body2.Visibility = ViewStates.Gone;
                }
                else
                {
                    // The label size is applied only when the description is shown.
                    body2_label.TextSize = AppVociiOS.AppVociSingleton.setIntFromConfiguration("detailscreen_label_informazioni_textsize");

                    // A MyWebViewClient built with this activity is attached before any content is
                    // loaded, so it receives the page events from the load below.
                    content_1.SetWebViewClient(new MyWebViewClient(this));
                    // Clears any previously displayed content before the new HTML is loaded.
                    content_1.ClearView();
                    // A style block is prepended to the event's HTML: images keep their aspect
                    // ratio and never exceed the view width, and common text elements are forced
                    // to a medium font size. The base URL is null, so relative paths in the
                    // content have no base to resolve against.
                    content_1.LoadDataWithBaseURL(null, "<style>img{ height: auto !important; max-width: 100%;} p,div,span,a,li,tr,td{ font-size: medium !important;} </style>" + evento.content_1, "text/html; charset=UTF-8", "UTF-8", null);
                }

                // Runs in both branches, so the WebView background is transparent even when the
                // view is hidden.
                content_1.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }
            catch (Exception ex)
            {
                // A failure anywhere in the binding is reported through the shared handler; views
                // bound before the failure keep their state.
                SKAndroidHelper.manageException(ex, this);
            }
        }

        /// <summary>
        /// Progress reports are only logged; the screen shows no download percentage.
        /// </summary>
        public void SKDownloadTaskProgress(SKDownloadTask downloadTask, long totalBytes, long downloadedBytes, double pctComplete, double transferRate)
        {
            SKLog.debug("progress");
        }

        /// <summary>
        /// Completion callback for a file download: the file is decoded and shown in the header
        /// image.
        /// </summary>
        public void SKDownloadTaskCompleted(SKDownloadTask downloadTask, string fullFilePath, System.IO.Stream dataStream)
        {
            try
            {
                // View work is posted with RunOnUiThread because Android views may only be changed
                // on the UI thread.
                RunOnUiThread(() =>
                {
                    ImageView imageview = FindViewById<ImageView>(Resource.Id.immagine_top);
                    // Same decode options as the icons in OnCreate, so the downloaded image is
                    // decoded at half width and half height.
                    Android.Graphics.BitmapFactory.Options bmpFactory1 = new Android.Graphics.BitmapFactory.Options();
                    bmpFactory1.InPurgeable = true;
                    bmpFactory1.InInputShareable = true;
                    bmpFactory1.InSampleSize = 2;
                    // DecodeFile returns null when the file cannot be decoded. The ImageView then
                    // keeps its current content, while the progress bar below is still hidden.
                    using (Android.Graphics.Bitmap bmp = Android.Graphics.BitmapFactory.DecodeFile(fullFilePath, bmpFactory1))
                    {
                        if (bmp != null)
                        {
                            imageview.SetImageBitmap(bmp);
                        }
                    }
                    // The progress bar is hidden whether or not a bitmap was produced.
                    ProgressBar progress = FindViewById<ProgressBar>(Resource.Id.content_progress);
                    progress.Visibility = ViewStates.Gone;
                });
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this);
            }
        }

        /// <summary>
        /// Required by SKDownloadTaskDelegate; a failed download leaves the header unchanged.
        /// </summary>
        public void SKDownloadTaskFailed(SKDownloadTask downloadTask, string error)
        {
        }

        /// <summary>
        /// Required by the delegate interface; the analysis result is not used here.
        /// </summary>
        public void SKDownloadTaskFinishedAnalyze(SKDownloadTask downloadTask, DateTime atTime, string error)
        {

        }

        /// <summary>
        /// Required by the delegate interface; the start of a download needs no UI change.
        /// </summary>
        public void SKDownloadTaskStartedDownload(SKDownloadTask downloadTask, DateTime atTime)
        {
        }

        /// <summary>
        /// Notifies that the image is loaded in case of image loaded from remote url.
        /// </summary>
        /// <param name="imageView"><see cref="ImageView"/></param>
        /// <param name="loadedDrawable"><see cref="Android.Graphics.Bitmap"/></param>
        /// <param name="url">remote url</param>
        /// <param name="loadedFromCache"></param>
        public void OnLoaded(ImageView imageView, Android.Graphics.Bitmap loadedDrawable, string url, bool loadedFromCache)
        {
            // From API 20 on, the image container's background turns white once an image has
            // loaded; lower levels keep the background from the layout.
            if ((int)Android.OS.Build.VERSION.SdkInt > 19)
            {
                LinearLayout immagine_top_container = FindViewById<LinearLayout>(Resource.Id.immagine_top_container);
                immagine_top_container?.SetBackgroundColor(Android.Graphics.Color.White);
            }
            ProgressBar progress = FindViewById<ProgressBar>(Resource.Id.content_progress);
            // The container and the progress view are null-checked here because this callback can
            // arrive after the layout has been cleared on back press.
            if (progress != null)
            {
                progress.Visibility = ViewStates.Gone;
            }
            SKLog.debug("setting image done");
        }

        /// <summary>
        /// Notifies that the image is set by saved instance because the image is saved 
        /// in socials highlights. App is killed so no setImage in onLoaded.
        /// </summary>
        public void OnLoadedFromListView()
        {
            // Same two steps as OnLoaded, without the image and URL arguments.
            if ((int)Android.OS.Build.VERSION.SdkInt > 19)
            {
                LinearLayout immagine_top_container = FindViewById<LinearLayout>(Resource.Id.immagine_top_container);
                immagine_top_container?.SetBackgroundColor(Android.Graphics.Color.White);
            }
            ProgressBar progress = FindViewById<ProgressBar>(Resource.Id.content_progress);
            if (progress != null)
            {
                progress.Visibility = ViewStates.Gone;
            }
            SKLog.debug("setting image done");
        }
    }
}
