/*
 * Shows the launch splash screen and drives the first database update. On create it starts a
 * push-registration service when Google Play Services is usable, keeps the launch intent's extras
 * when they carry an "alert" string, logs the start and calls updateDb on AppVociSingleton,
 * passing this activity as the delegate. The singleton answers through
 * AppVociSingletonUpdateDbSucceded, which goes to databaseReady and opens HomeActivity_v9, or
 * through AppVociSingletonUpdateDbFailed, which goes to DownloadFailed. DownloadFailed picks one
 * of three dialogs from two checks: whether initializeDb succeeds and whether checkNetwork reports
 * a connection. Below Lollipop each dialog's built-in panels are recolored by looking up framework
 * view ids by name.
 */
namespace GaldaLio
{
    using System;
    using Android.App;
    using Android.Content;
    using Android.Content.PM;
    using Android.Gms.Common;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using Android.Widget;
    using AppVociiOS;
    using TaltaDex;
    using TaltaDex.Helpers;
    using SymeNia;

    /// <summary>
    /// NoHistory keeps the splash off the back stack once the user leaves it, so Back from
    /// HomeActivity_v9 does not return here. Because orientation and screen-size changes are
    /// declared as handled, rotating the device does not recreate the activity, so OnCreate and its
    /// updateDb call are not run a second time. The screen is also locked to portrait.
    /// </summary>
    [Activity(Theme = "@style/MyTheme", NoHistory = true, MainLauncher = true, ConfigurationChanges=ConfigChanges.Orientation|ConfigChanges.ScreenSize, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity_v2 : AppVociBaseActivity, AppVociSingletonUpdateDbDelegate
    {
        private SKDownloadScheduler downloadScheduler;
        /// <summary>
        /// OnCreate checks this flag before calling updateDb. While it is true, no update is
        /// requested, so neither delegate callback arrives and the splash stays on screen. Its
        /// default is false.
        /// </summary>
        private bool noConnection;

        /// <summary>
        /// Sets up the splash view and then starts the database update. The result comes back later
        /// through the delegate methods at the bottom of the class, not through a return value.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // The base activity can flag that creation was cut short. In that case the layout
                // is not set and no update starts, so no delegate callback can reach a half-built
                // activity.
                if (this.isCreateInterrupted)
                {
                    return;
                }
                this.SetContentView(Resource.Layout.splashscreen_layout);
                // This inner try means a failure to check Play Services or to start the
                // registration service is only logged. The rest of OnCreate, including the
                // database update, still runs.
                try
                {
                    if (this.IsPlayServicesAvailable())
                    {
                        Intent intent = new Intent(this, typeof(GaldaLioGcmRegistrationService));
                        base.StartService(intent);
                    }
                }
                catch (Exception exception)
                {
                    this.log.ilog(exception);
                }
                // Extras are null when the activity is started from the launcher with nothing
                // attached. The bundle is stored only when it holds a non-null "alert" string, so
                // an ordinary launch leaves the stored notification bundle unchanged.
                Bundle extras = base.Intent.Extras;
                if ((extras != null) && (extras.GetString("alert") != null))
                {
                    AppVociDroidSingleton.Instance.setLastNotificationBundle(extras);
                }
                AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.AppStarted, null, null);
                // Resets a flag on the shared singleton before the update starts. Other code reads
                // its meaning, which is not shown here.
                AppVociSingleton.Instance.alertBuilderReady = false;
                LinearLayout layout = base.FindViewById<LinearLayout>(Resource.Id.splashscreen_id);
                ImageView view = base.FindViewById<ImageView>(Resource.Id.splashscreen_logoImageView);
                TextView testosplash = base.FindViewById<TextView>(Resource.Id.splashscreen_label);
                base.FindViewById<ProgressBar>(Resource.Id.Progress);
                // Sets the splash image. The label below is filled from the localization key
                // "splashscreen_label_text", with a literal English text passed as the second
                // argument.
                view.SetImageResource(Resource.Drawable.splashscreen_EML_screenshot);
                testosplash.Text = SKLocalization.Instance.localizedString("splashscreen_label_text", "Downloading Database...", null);
                if (!this.noConnection)
                {
                    // Passing this activity as the delegate ties the outcome to
                    // AppVociSingletonUpdateDbSucceded or AppVociSingletonUpdateDbFailed. Those
                    // paths post their UI work through RunOnUiThread, so they do not depend on the
                    // thread the callback arrives on.
                    AppVociSingleton.Instance.updateDb(this);
                }
            }
            catch (Exception exception)
            {
                // Any exception in setup, including one thrown synchronously by updateDb, is
                // handed to the shared manageException extension with false as its flag, and the
                // splash stays as far as it got.
                exception.manageException(this, false);
            }
        }

        /// <summary>
        /// Returns true only when the check yields ConnectionResult.Success. Any other code is
        /// logged and gives false, and no resolution dialog is shown, so the registration service
        /// is simply not started.
        /// </summary>
        protected bool IsPlayServicesAvailable()
        {
            int resultCode = GooglePlayServicesUtil.IsGooglePlayServicesAvailable(this);
            if (resultCode == ConnectionResult.Success)
            {
                return true;
            }
            string errorString = "";
            // For a code the library marks as user-recoverable, its own error text is logged. Any
            // other code logs a fixed message instead. Either way the method returns false.
            if (GooglePlayServicesUtil.IsUserRecoverableError(resultCode))
            {
                errorString = GooglePlayServicesUtil.GetErrorString(resultCode);
            }
            else
            {
                errorString = "Sorry, this device is not supported";
            }
            this.log.ierror(errorString);
            return false;
        }

        /// <summary>
        /// Decides what to do after a failed update. If initializeDb succeeds and a network is
        /// present, it goes on to the home screen with the existing database. If initializeDb
        /// succeeds with no network, a notice is shown whose button also goes on. If initializeDb
        /// fails, an error dialog is shown whose button calls updateDb again. A repeat failure
        /// therefore comes back here and shows a dialog again.
        /// </summary>
        public void DownloadFailed()
        {
            try
            {
                if (AppVociSingleton.Instance.initializeDb())
                {
                    // Logs where the cached archive is expected, built by appending "IpadCrm.zip"
                    // to SKCostants.CachePath. Only the log line uses this path.
                    SKLog.debug("Il file è già presente in cache, alla seguente posizione: " + SKFSUtils.AppendPathComponent(SKCostants.CachePath, "IpadCrm.zip"));
                    // A database is usable but the update still failed while a network is present,
                    // so the app moves on with what it has.
                    if (AppVociDroidSingleton.Instance.checkNetwork())
                    {
                        this.databaseReady();
                    }
                    else
                    {
                        // Android requires dialogs to be built and shown on the UI thread. The
                        // delegate callback that led here may run on another thread.
                        base.RunOnUiThread(delegate {
                            AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this);
                            string titleString = SKLocalization.Instance.localizedString("alert_no_connection_title", null, null);
                            string messageString = SKLocalization.Instance.localizedString("alert_no_connection_message", null, null);
                            string okString = SKLocalization.Instance.localizedString("alert_no_connection_OK", null, null);
                            alertBuilder.SetTitle(titleString);
                            alertBuilder.SetMessage(messageString);
                            // The neutral button is the only way forward. It opens the home screen
                            // with the database that initializeDb already accepted.
                            alertBuilder.SetNeutralButton(okString, delegate (object sender, DialogClickEventArgs e) {
                                this.databaseReady();
                            });
                            AlertDialog alertDialog = alertBuilder.Create();
                            // Show runs before the view lookups below because the dialog's window
                            // views exist only after it is shown. A lookup made before Show would
                            // find nothing to recolor.
                            alertDialog.Show();
                            // The recoloring runs only below Lollipop. On newer versions the
                            // dialog keeps the look given by the activity theme.
                            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                            {
                                // Framework ids are found by name in the "android" package through
                                // GetIdentifier, since they are not in the app's Resource class.
                                // Only some of the views found here are recolored below.
                                Android.Content.Res.Resources resources = alertDialog.Context.Resources;

                                int parentPanel = resources.GetIdentifier("parentPanel", "id", "android");
                                LinearLayout mySecondcontentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(parentPanel);

                                int topPanelID = resources.GetIdentifier("topPanel", "id", "android");
                                LinearLayout topPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(topPanelID);

                                int titleDividerTopID = resources.GetIdentifier("titleDividerTop", "id", "android");
                                View titleDividerTop = alertDialog.Window.DecorView.FindViewById(titleDividerTopID);

                                int titleDividerID = resources.GetIdentifier("titleDivider", "id", "android");
                                View titleDivider = alertDialog.Window.DecorView.FindViewById(titleDividerID);

                                int titleID = resources.GetIdentifier("title_template", "id", "android");
                                LinearLayout title = alertDialog.Window.DecorView.FindViewById<LinearLayout>(titleID);

                                int iconID = resources.GetIdentifier("icon", "id", "android");
                                ImageView icon = alertDialog.Window.DecorView.FindViewById<ImageView>(iconID);

                                int alertTitleID = resources.GetIdentifier("alertTitle", "id", "android");
                                TextView alertTitle = alertDialog.Window.DecorView.FindViewById<TextView>(alertTitleID);

                                int contentPanelID = resources.GetIdentifier("contentPanel", "id", "android");
                                LinearLayout contentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(contentPanelID);

                                int scrollViewID = resources.GetIdentifier("scrollView", "id", "android");
                                ScrollView scrollView = alertDialog.Window.DecorView.FindViewById<ScrollView>(scrollViewID);

                                int messageID = resources.GetIdentifier("message", "id", "android");
                                TextView message = alertDialog.Window.DecorView.FindViewById<TextView>(messageID);

                                int customPanelID = resources.GetIdentifier("customPanel", "id", "android");
                                FrameLayout customPanel = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customPanelID);

                                int customID = resources.GetIdentifier("custom", "id", "android");
                                FrameLayout customOne = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customID);

                                int buttonPanelID = resources.GetIdentifier("buttonPanel", "id", "android");
                                LinearLayout buttonPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonPanelID);

                                int buttonBarStyleID = resources.GetIdentifier("buttonBarStyle", "id", "android");
                                LinearLayout buttonBarStyle = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonBarStyleID);

                                int button1ID = resources.GetIdentifier("button1", "id", "android");
                                Button button1 = alertDialog.Window.DecorView.FindViewById<Button>(button1ID);

                                int button2ID = resources.GetIdentifier("button2", "id", "android");
                                Button button2 = alertDialog.Window.DecorView.FindViewById<Button>(button2ID);

                                int button3ID = resources.GetIdentifier("button3", "id", "android");
                                Button button3 = alertDialog.Window.DecorView.FindViewById<Button>(button3ID);

                                // Each color comes from a configuration key read by
                                // setColorFromConfigurationAndroid. The same keys are used by all
                                // three dialogs, so all of them change color together.
                                mySecondcontentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                                topPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                                titleDivider.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                                title.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                                alertTitle.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                                // The title text is made bold in addition to its configured color.
                                alertTitle.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                                contentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                                // Unlike the other panels, the button panel gets a fixed hex color
                                // rather than a configured one.
                                buttonPanel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                            }
                        });
                    }
                }
                else if (AppVociDroidSingleton.Instance.checkNetwork())
                {
                    // No usable database but a network is present, so the download itself failed.
                    // The button retries updateDb with this activity as delegate.
                    base.RunOnUiThread(delegate {
                        // The label is read here so the cancel handler below can change its text
                        // after the dialog is dismissed.
                        TextView testosplash = base.FindViewById<TextView>(Resource.Id.splashscreen_label);
                        AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this);
                        string titleString = SKLocalization.Instance.localizedString("alert_downloaderror_no_cache_title", null, null);
                        string messageString = SKLocalization.Instance.localizedString("alert_downloaderror_no_cache_message", null, null);
                        string okString = SKLocalization.Instance.localizedString("alert_downloaderror_no_cache_Ok", null, null);
                        alertBuilder.SetTitle(titleString);
                        alertBuilder.SetMessage(messageString);
                        alertBuilder.SetNeutralButton(okString, delegate (object sender, DialogClickEventArgs e) {
                            // Retrying registers this activity as delegate again. A success then
                            // goes to databaseReady, and a failure runs DownloadFailed again.
                            AppVociSingleton.Instance.updateDb(this);
                        });
                        AlertDialog alertDialog = alertBuilder.Create();
                        alertDialog.Show();
                        // Same pre-Lollipop recoloring as the first dialog, with the same
                        // configuration keys and the same fixed button-panel color.
                        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                        {
                            Android.Content.Res.Resources resources = alertDialog.Context.Resources;

                            int parentPanel = resources.GetIdentifier("parentPanel", "id", "android");
                            LinearLayout mySecondcontentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(parentPanel);

                            int topPanelID = resources.GetIdentifier("topPanel", "id", "android");
                            LinearLayout topPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(topPanelID);

                            int titleDividerTopID = resources.GetIdentifier("titleDividerTop", "id", "android");
                            View titleDividerTop = alertDialog.Window.DecorView.FindViewById(titleDividerTopID);

                            int titleDividerID = resources.GetIdentifier("titleDivider", "id", "android");
                            View titleDivider = alertDialog.Window.DecorView.FindViewById(titleDividerID);

                            int titleID = resources.GetIdentifier("title_template", "id", "android");
                            LinearLayout title = alertDialog.Window.DecorView.FindViewById<LinearLayout>(titleID);

                            int iconID = resources.GetIdentifier("icon", "id", "android");
                            ImageView icon = alertDialog.Window.DecorView.FindViewById<ImageView>(iconID);

                            int alertTitleID = resources.GetIdentifier("alertTitle", "id", "android");
                            TextView alertTitle = alertDialog.Window.DecorView.FindViewById<TextView>(alertTitleID);

                            int contentPanelID = resources.GetIdentifier("contentPanel", "id", "android");
                            LinearLayout contentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(contentPanelID);

                            int scrollViewID = resources.GetIdentifier("scrollView", "id", "android");
                            ScrollView scrollView = alertDialog.Window.DecorView.FindViewById<ScrollView>(scrollViewID);

                            int messageID = resources.GetIdentifier("message", "id", "android");
                            TextView message = alertDialog.Window.DecorView.FindViewById<TextView>(messageID);

                            int customPanelID = resources.GetIdentifier("customPanel", "id", "android");
                            FrameLayout customPanel = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customPanelID);

                            int customID = resources.GetIdentifier("custom", "id", "android");
                            FrameLayout customOne = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customID);

                            int buttonPanelID = resources.GetIdentifier("buttonPanel", "id", "android");
                            LinearLayout buttonPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonPanelID);

                            int buttonBarStyleID = resources.GetIdentifier("buttonBarStyle", "id", "android");
                            LinearLayout buttonBarStyle = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonBarStyleID);

                            int button1ID = resources.GetIdentifier("button1", "id", "android");
                            Button button1 = alertDialog.Window.DecorView.FindViewById<Button>(button1ID);

                            int button2ID = resources.GetIdentifier("button2", "id", "android");
                            Button button2 = alertDialog.Window.DecorView.FindViewById<Button>(button2ID);

                            int button3ID = resources.GetIdentifier("button3", "id", "android");
                            Button button3 = alertDialog.Window.DecorView.FindViewById<Button>(button3ID);

                            mySecondcontentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                            topPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                            titleDivider.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                            title.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                            alertTitle.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                            alertTitle.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                            contentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                            buttonPanel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                        }
                        // Cancel fires when the dialog is dismissed without its button, such as by
                        // Back; a button click dismisses it without raising cancel. The splash
                        // then shows an error label and hides the progress bar. No retry is made,
                        // so the screen stays idle until the app is started again.
                        alertDialog.CancelEvent += delegate (object sender, EventArgs e) {
                            testosplash.Text = SKLocalization.Instance.localizedString("label_downloaderror_no_cache_title", null, null);
                            base.FindViewById<ProgressBar>(Resource.Id.Progress).Visibility = ViewStates.Gone;
                        };
                    });
                }
                else
                {
                    // No usable database and no network, so nothing can be shown. The button still
                    // retries updateDb, which may succeed if a connection has come back since.
                    base.RunOnUiThread(delegate {
                        TextView testosplash = base.FindViewById<TextView>(Resource.Id.splashscreen_label);
                        AlertDialog.Builder alertBuilder = new AlertDialog.Builder(this);
                        string titleString = SKLocalization.Instance.localizedString("alert_no_connection_no_cache_title", null, null);
                        string messageString = SKLocalization.Instance.localizedString("alert_no_connection_no_cache_message", null, null);
                        string okString = SKLocalization.Instance.localizedString("alert_no_connection_no_cache_Ok", null, null);
                        alertBuilder.SetTitle(titleString);
                        alertBuilder.SetMessage(messageString);
                        alertBuilder.SetNeutralButton(okString, delegate (object sender, DialogClickEventArgs e) {
                            // Retrying registers this activity as the delegate again, so a repeat
                            // failure shows one of the dialogs once more.
                            AppVociSingleton.Instance.updateDb(this);
                        });
                        AlertDialog alertDialog = alertBuilder.Create();
                        alertDialog.Show();
                        // Same pre-Lollipop recoloring as the other two dialogs.
                        if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
                        {
                            Android.Content.Res.Resources resources = alertDialog.Context.Resources;

                            int parentPanel = resources.GetIdentifier("parentPanel", "id", "android");
                            LinearLayout mySecondcontentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(parentPanel);

                            int topPanelID = resources.GetIdentifier("topPanel", "id", "android");
                            LinearLayout topPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(topPanelID);

                            int titleDividerTopID = resources.GetIdentifier("titleDividerTop", "id", "android");
                            View titleDividerTop = alertDialog.Window.DecorView.FindViewById(titleDividerTopID);

                            int titleDividerID = resources.GetIdentifier("titleDivider", "id", "android");
                            View titleDivider = alertDialog.Window.DecorView.FindViewById(titleDividerID);

                            int titleID = resources.GetIdentifier("title_template", "id", "android");
                            LinearLayout title = alertDialog.Window.DecorView.FindViewById<LinearLayout>(titleID);

                            int iconID = resources.GetIdentifier("icon", "id", "android");
                            ImageView icon = alertDialog.Window.DecorView.FindViewById<ImageView>(iconID);

                            int alertTitleID = resources.GetIdentifier("alertTitle", "id", "android");
                            TextView alertTitle = alertDialog.Window.DecorView.FindViewById<TextView>(alertTitleID);

                            int contentPanelID = resources.GetIdentifier("contentPanel", "id", "android");
                            LinearLayout contentPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(contentPanelID);

                            int scrollViewID = resources.GetIdentifier("scrollView", "id", "android");
                            ScrollView scrollView = alertDialog.Window.DecorView.FindViewById<ScrollView>(scrollViewID);

                            int messageID = resources.GetIdentifier("message", "id", "android");
                            TextView message = alertDialog.Window.DecorView.FindViewById<TextView>(messageID);

                            int customPanelID = resources.GetIdentifier("customPanel", "id", "android");
                            FrameLayout customPanel = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customPanelID);

                            int customID = resources.GetIdentifier("custom", "id", "android");
                            FrameLayout customOne = alertDialog.Window.DecorView.FindViewById<FrameLayout>(customID);

                            int buttonPanelID = resources.GetIdentifier("buttonPanel", "id", "android");
                            LinearLayout buttonPanel = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonPanelID);

                            int buttonBarStyleID = resources.GetIdentifier("buttonBarStyle", "id", "android");
                            LinearLayout buttonBarStyle = (LinearLayout)alertDialog.Window.DecorView.FindViewById(buttonBarStyleID);

                            int button1ID = resources.GetIdentifier("button1", "id", "android");
                            Button button1 = alertDialog.Window.DecorView.FindViewById<Button>(button1ID);

                            int button2ID = resources.GetIdentifier("button2", "id", "android");
                            Button button2 = alertDialog.Window.DecorView.FindViewById<Button>(button2ID);

                            int button3ID = resources.GetIdentifier("button3", "id", "android");
                            Button button3 = alertDialog.Window.DecorView.FindViewById<Button>(button3ID);

                            mySecondcontentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
                            topPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
                            titleDivider.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
                            title.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
                            alertTitle.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
                            alertTitle.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
                            contentPanel.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
                            buttonPanel.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f2f2f2"));
                        }
                        // Same cancel handling as the download-error dialog, but with the
                        // no-connection label key, so the user sees why nothing loaded.
                        alertDialog.CancelEvent += delegate (object sender, EventArgs e) {
                            testosplash.Text = SKLocalization.Instance.localizedString("label_no_connection_no_cache_title", null, null);
                            base.FindViewById<ProgressBar>(Resource.Id.Progress).Visibility = ViewStates.Gone;
                        };
                    });
                }
            }
            catch (Exception exception)
            {
                exception.manageException(this, false);
            }
        }

        /// <summary>
        /// Opens HomeActivity_v9 on the UI thread. There is no Finish call here; with NoHistory set
        /// in the attribute, the splash leaves the back stack once the new activity takes over.
        /// </summary>
        public void databaseReady()
        {
            try
            {
                // RunOnUiThread lets this method be called from the update callback's thread as
                // well as from a dialog button.
                base.RunOnUiThread(delegate {
                    base.StartActivity(typeof(HomeActivity_v9));
                });
            }
            catch (Exception exception)
            {
                exception.manageException(this, false);
            }
        }

        /// <summary>
        /// Delegate callback for a finished update. It goes straight to the home screen without
        /// calling initializeDb, which DownloadFailed uses to check for a usable database.
        /// </summary>
        public void AppVociSingletonUpdateDbSucceded(AppVociSingleton singleton)
        {
            try
            {
                this.databaseReady();
            }
            catch (Exception exception)
            {
                exception.manageException(this, false);
            }
        }

        /// <summary>
        /// Delegate callback for a failed update. The error text is only logged. DownloadFailed
        /// decides its next step from initializeDb and checkNetwork, not from this string.
        /// </summary>
        public void AppVociSingletonUpdateDbFailed(AppVociSingleton singleton, string error)
        {
            try
            {
                SKLog.debug("AppVociSingletonUpdateDbFailed: " + error);
                this.DownloadFailed();
            }
            catch (Exception exception)
            {
                exception.manageException(this, false);
            }
        }
    }
}
