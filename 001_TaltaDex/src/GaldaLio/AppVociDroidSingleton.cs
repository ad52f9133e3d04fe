/*
 * Android subclass of the shared singleton that holds app-wide state: the background flag, the
 * activity last brought to the front, and a handle to a pending notification bundle. Instance
 * creates the object lazily, and initSharedInstance replaces it outright, which drops any earlier
 * state. The network check, notification handling and detail loading all use lastVisibleActivity
 * as their context and UI thread. With no activity set, the network check reports connected and
 * the other two do nothing. Notification bundles and detail beans go through storeObject, and only
 * the returned string handle is kept or put in an Intent extra.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Net;

using AppVociiOS;
using TaltaDex;
using SymeNia;

using AppVociAndroid.Resources;

namespace GaldaLio {
	public class AppVociDroidSingleton : AppVociSingleton
	{
        /// <summary>
        /// AppVociBaseActivity sets this in OnPause and clears it in OnResume.
        /// </summary>
        public bool isAppBackgrounded { get; set; }

        public const string GCMSenderID = "YOUR_GCM_SENDER_ID";

        /// <summary>
        /// Handle returned by storeObject. It is cleared by the first read, so the bundle can be
        /// retrieved only once.
        /// </summary>
        protected string lastNotificationHandle;

        /// <summary>
        /// Assigned by AppVociBaseActivity in OnResume and by restartApplication for the splash
        /// screen.
        /// </summary>
        public Activity lastVisibleActivity;

		public AppVociDroidSingleton() {

		}
        #region SINGLETON
		/// <summary>
		/// Always builds a new instance, even if one exists. The return type is the base class, so
		/// callers use Instance for the Android members.
		/// </summary>
		public static AppVociSingleton initSharedInstance() {
			instance = new AppVociDroidSingleton();
			return instance;
		}

		/// <summary>
		/// Hides the base Instance with the subclass type. The cast requires the stored instance to
		/// be this subclass, which is exactly what isInitialized tests.
		/// </summary>
		public new static AppVociDroidSingleton Instance 
		{
			get {
				if (instance == null) {
					initSharedInstance();
				}
				return (AppVociDroidSingleton)instance;
			}
			set { instance = value; }
		}

		public static Boolean isInitialized() {
			return instance != null && instance is AppVociDroidSingleton;
		}
        #endregion

        #region NETWORK
        /// <summary>
        /// Reports no connection only when a ConnectivityManager is available and has no active
        /// network, or the active network is not connected. A missing activity or manager counts as
        /// connected.
        /// </summary>
        public Boolean checkNetwork() {
            if (lastVisibleActivity != null) {
                var connectivityManager = (ConnectivityManager)lastVisibleActivity.GetSystemService(Context.ConnectivityService);
                if (connectivityManager != null) {
                    NetworkInfo activeConnection = connectivityManager.ActiveNetworkInfo;
                    return (activeConnection != null) && (activeConnection.IsConnected);
                }
            }
            return true;
        }
        #endregion

        #region NOTIFICATION
        public void setLastNotificationBundle(Bundle data) {
            lastNotificationHandle = storeObject(data);
        }

        /// <summary>
        /// One-shot read: a second call returns null until setLastNotificationBundle stores a new
        /// bundle.
        /// </summary>
        public Bundle getLastNotificationBundle() {
            Bundle data = null;
            if (lastNotificationHandle != null) {
                data = (Bundle)getStoredObject(lastNotificationHandle);
                lastNotificationHandle = null;
            }
            return data;
        }

        /// <summary>
        /// Reads the "alert" and "params" keys. With needsReload, a dialog is shown and the
        /// notification opens only if the user taps the see button. Without it, openSkNotification
        /// is called at once. Both paths run on the UI thread and are skipped when no activity is
        /// set.
        /// </summary>
        public void openNotification(Bundle data, bool needsReload) {
            string message = data.GetString("alert");
            string parameters = data.GetString("params");
            SKStoreLocatorNotification notification = new SKStoreLocatorNotification(message, parameters);
            if (lastVisibleActivity != null) {
                lastVisibleActivity.RunOnUiThread(() => {
                    if (needsReload) {
                        AlertDialog.Builder alert_screen = new AlertDialog.Builder(lastVisibleActivity);
                        // Event notifications get the event title; every other type gets the shop
                        // title.
                        if (notification.type == SKStoreLocatorNotificationType.Event) {
                            alert_screen.SetTitle(SKLocalization.Instance.localizedString("alert_notification_title_event"));
                        } else {
                            alert_screen.SetTitle(SKLocalization.Instance.localizedString("alert_notification_title_shop"));
                        }
                        alert_screen.SetMessage(message);

                        // The see button is added only when the notification carries a non-blank
                        // objectId. The close button is always added and simply dismisses the
                        // dialog.
                        if (!String.IsNullOrWhiteSpace(notification.objectId)) {
                            alert_screen.SetPositiveButton(SKLocalization.Instance.localizedString("alert_notification_see"), (sender_dialog, args_dialog) => {
                                AppVociSingleton.Instance.openSkNotification(notification, needsReload);
                            });
                        }

                        alert_screen.SetNegativeButton(SKLocalization.Instance.localizedString("alert_notification_close"), (sender_dialog, args_dialog) => { });

                        AlertDialog alert_screen_dialog = alert_screen.Create();
                        // Cancelable, so the dialog can be dismissed without pressing a button.
                        alert_screen_dialog.SetCancelable(true);
                        alert_screen_dialog.Show();
                        // Below API 21, the dialog's framework layout views are looked up by their
                        // internal resource names and recolored. This happens after Show() because
                        // the dialog builds its view tree when it is first shown.
                        if ((int)Build.VERSION.SdkInt < 21) {
                            Android.Content.Res.Resources resources = alert_screen_dialog.Context.Resources;

                            int parentPanelID = resources.GetIdentifier("parentPanel", "id", "android");
                            LinearLayout parentPanel = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(parentPanelID);
                            int topPanelID = resources.GetIdentifier("topPanel", "id", "android");
                            LinearLayout topPanel = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(topPanelID);
                            int titleDividerTopID = resources.GetIdentifier("titleDividerTop", "id", "android");
                            View titleDividerTop = alert_screen_dialog.Window.DecorView.FindViewById(titleDividerTopID);
                            int titleDividerID = resources.GetIdentifier("titleDivider", "id", "android");
                            View titleDivider = alert_screen_dialog.Window.DecorView.FindViewById(titleDividerID);
                            int title_templateID = resources.GetIdentifier("title_template", "id", "android");
                            LinearLayout title_template = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(title_templateID);
                            int iconID = resources.GetIdentifier("icon", "id", "android");
                            ImageView icon = (ImageView)alert_screen_dialog.Window.DecorView.FindViewById(iconID);
                            int alertTitleID = resources.GetIdentifier("alertTitle", "id", "android");
                            TextView alertTitle = (TextView)alert_screen_dialog.Window.DecorView.FindViewById(alertTitleID);
                            int contentPanelID = resources.GetIdentifier("contentPanel", "id", "android");
                            LinearLayout contentPanel = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(contentPanelID);
                            int scrollViewID = resources.GetIdentifier("scrollView", "id", "android");
                            var scrollView = (ScrollView)alert_screen_dialog.Window.DecorView.FindViewById(scrollViewID);
                            int messageID = resources.GetIdentifier("message", "id", "android");
                            TextView message_body = (TextView)alert_screen_dialog.Window.DecorView.FindViewById(messageID);
                            int customPanelID = resources.GetIdentifier("customPanel", "id", "android");
                            var customPanel = (FrameLayout)alert_screen_dialog.Window.DecorView.FindViewById(customPanelID);
                            int customID = resources.GetIdentifier("custom", "id", "android");
                            FrameLayout customFrame = (FrameLayout)alert_screen_dialog.Window.DecorView.FindViewById(customID);
                            int buttonPanelID = resources.GetIdentifier("buttonPanel", "id", "android");
                            LinearLayout buttonPanel = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(buttonPanelID);
                            int buttonBarStyle = resources.GetIdentifier("buttonBarStyle", "id", "android");
                            var buttonBar = (LinearLayout)alert_screen_dialog.Window.DecorView.FindViewById(buttonBarStyle);
                            int button1ID = resources.GetIdentifier("button1", "id", "android");
                            Button button1 = (Button)alert_screen_dialog.Window.DecorView.FindViewById(button1ID);
                            int button2ID = resources.GetIdentifier("button2", "id", "android");
                            Button button2 = (Button)alert_screen_dialog.Window.DecorView.FindViewById(button2ID);
                            int button3ID = resources.GetIdentifier("button3", "id", "android");
                            Button button3 = (Button)alert_screen_dialog.Window.DecorView.FindViewById(button3ID);


                            // Only the parent panel, top panel, title divider, title template,
                            // title text, content panel and button panel are restyled. Each color
                            // except the button panel's comes from a configuration key.
                            parentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));

                            topPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));

                            titleDivider.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));

                            title_template.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));

                            alertTitle.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                            alertTitle.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);

                            contentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));

                            // The button panel uses a fixed color rather than a configuration
                            // value.
                            buttonPanel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                        }
                    } else {
                        AppVociSingleton.Instance.openSkNotification(notification, needsReload);
                    }
                });
            }
        }
        #endregion

        /// <summary>
        /// Event beans open DetailEventActivity_v2 and shop beans open DetailActivity_v2; any other
        /// bean type is ignored. The bean is stored with storeObject, and its handle is passed as
        /// the "data" extra for the detail screen.
        /// </summary>
        public override void loadContent(SKBeanBase detail)
		{
            if (lastVisibleActivity != null) {
                lastVisibleActivity.RunOnUiThread(() => {
                    if (detail is Com_partner_event_mobile) {
                        string sharedData = storeObject(detail); 
                        Intent intent = new Intent(lastVisibleActivity, typeof(DetailEventActivity_v2));
                        intent.PutExtra("data", sharedData);
                        lastVisibleActivity.StartActivity(intent);
                    } else if (detail is Com_partner_shop_mobile) {
                        string sharedData = storeObject(detail);
                        Intent intent = new Intent(lastVisibleActivity, typeof(DetailActivity_v2));
                        intent.PutExtra("data", sharedData);
                        lastVisibleActivity.StartActivity(intent);
                    }
                }
                );
            }
        }
	}
}
