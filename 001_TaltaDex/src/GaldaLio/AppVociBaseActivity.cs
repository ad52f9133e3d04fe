/*
 * Base activity for the app's screens; it keeps the shared singleton alive and current and
 * restarts the app through the splash screen when needed. OnCreate checks that the Android
 * singleton exists, OnPause stamps the time the app left the foreground, and OnResume compares
 * that time against a six-hour limit. Both failures call restartApplication, which works in one of
 * two ways. Outside the splash screen it relaunches the splash in a cleared task. Inside the
 * splash screen it builds the shared services: constants, location, singleton, localization,
 * configuration properties and progress HUD.
 */
using System;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AppVociAndroid;
using AppVociAndroid.Classes.Setting;

using AppVociAndroid.Resources;
using AppVociiOS;

using TaltaDex;
using TaltaDex.Helpers;
using TaltaDex.UI;

using SymeNia;

using Android.Support.V7.App;
using Android.Support.V4.Content;
using Android.Support.V4.App;
using Android.Net;
using Android.Graphics;

namespace GaldaLio {
    public class AppVociBaseActivity : ActionBarActivity {
        protected SKLog log;
        /// <summary>
        /// Set to true only by restartApplication's relaunch branch, after Finish() has been
        /// called; nothing here resets it.
        /// </summary>
        protected bool isCreateInterrupted;

        protected override void OnCreate(Bundle bundle) {
            base.OnCreate(bundle);

            log = new SKLog(this);

            // isInitialized is false when no instance exists or when the stored instance is not
            // the Android subclass.
            if (!AppVociDroidSingleton.isInitialized()) {
                log.iwarning("SINGLETON NOT INITIALIZED!");
                restartApplication();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            AppVociDroidSingleton.Instance.isAppBackgrounded = true;
            // OnResume reads this timestamp to measure how long the app was in the background.
            AppVociSingleton.Instance.lastTime = DateTime.Now;
        }

        protected override void OnResume()
        {
            base.OnResume();
            AppVociDroidSingleton.Instance.isAppBackgrounded = false;
            // The singleton uses this activity as the context and UI thread for network checks,
            // notification dialogs and detail screens.
            AppVociDroidSingleton.Instance.lastVisibleActivity = this;
            // Example: paused at 22:00 and resumed at 04:30 gives 6.5 hours, so the app restarts;
            // a gap of exactly 6 hours does not.
            if ((DateTime.Now - AppVociSingleton.Instance.lastTime).TotalHours > 6) {
                log.iwarning("Background timeout!");
                restartApplication();
            }
        }

        protected override void OnStop() {
            base.OnStop();
            log.iinfo("Activity stopped"); 
        }

        protected void restartApplication() {
            if (!(this is SplashActivity_v2))
            {
                Intent intent = new Intent(this, typeof(SplashActivity_v2));
                // ClearTask with NewTask removes every activity in the task, so the splash screen
                // becomes its only root.
                intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
                StartActivity(intent);
                Finish();
                isCreateInterrupted = true;
            }
            else
            {
                // Constants and the location manager are set up before the singleton is rebuilt.
                SKCostants.initSharedInstance(this);

                SKLocationManager locationManager = SKDroidLocationManager.initSharedInstance(SKLocationAccuracy.Hight, false);
                //Check for location permission
                if (ContextCompat.CheckSelfPermission(this, Manifest.Permission.AccessFineLocation) == Permission.Granted)
                    locationManager.start();
                else
                    ActivityCompat.RequestPermissions(this, new String[] { Manifest.Permission.AccessFineLocation, Manifest.Permission.AccessCoarseLocation }, 1);


                // Builds a fresh singleton, so any earlier shared state is discarded on restart;
                // the splash screen is its visible screen.
                AppVociDroidSingleton.initSharedInstance();
                AppVociDroidSingleton.Instance.lastVisibleActivity = this;

                SKDroidLocalization.initSharedInstance("en", false);
                if (Android.Net.Uri.Parse("file:///android_asset/Configuration.xml") != null) {
                    SKProperties.addFromXmlStream(Assets.Open("Configuration.xml"));
                }

                SKAndroidProgressHud.initSharedInstance(this);

                AppVociSingleton.Instance.hud_title = SKLocalization.Instance.localizedString("hud_title");
                AppVociSingleton.Instance.hud_message = SKLocalization.Instance.localizedString("hud_message");
            }
        }

        /// <summary>
        /// This handles any request code, not only the code 1 used above. grantResults[0] is the
        /// first permission requested (fine location); an empty array, as from an interrupted
        /// request, leaves location stopped.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (grantResults.Length > 0 && grantResults[0] == Permission.Granted)
            {
                SKLocationManager.Instance.start();
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
