/*
 * Obtains a push token, registers it with the app's server, and turns each incoming push message
 * into either in-app handling or a system notification. ICAIDListenerService reacts to a token
 * refresh by starting GaldaLioGcmRegistrationService. That service fetches the current InstanceID
 * token under a process-wide lock and hands it to SendRegistrationToAppServer, which compares it
 * with the "PushDeviceToken" property holding the last token the server accepted.
 * ICAGcmListenerService passes a message's bundle to the app singleton when the app is initialized
 * and in the foreground. Otherwise it posts a notification that reopens the app through
 * SplashActivity_v2 with the same bundle.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Gms.Common;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using TaltaDex;
using TaltaDex.Helpers;
using SymeNia;
using Android.Support.V4.App;
using Android.Util;
using AppVociiOS;

namespace GaldaLio
{
    [Service(Exported = false)]
    class GaldaLioGcmRegistrationService : IntentService
    {
        /// <summary>
        /// Because the lock is static, one lock covers every instance of the service, so only one
        /// token fetch plus server registration runs at a time in the process.
        /// </summary>
        static object locker = new object();
        public GaldaLioGcmRegistrationService() : base("GaldaLioGcmRegistrationService") { }

        protected override void OnHandleIntent(Intent intent)
        {
            try
            {
                lock (locker)
                {
                    InstanceID instanceID = InstanceID.GetInstance(this);
                    string token = instanceID.GetToken("GENERATED_CODE_FROM_GOOGLE_SIGN_IN", GoogleCloudMessaging.InstanceIdScope, null);
                    SKLog.info("GCM Registration Token: " + token);
                    SendRegistrationToAppServer(token);
                }
            }
            catch (System.Exception e)
            {
                // Any failure, such as GetToken throwing, is only logged; nothing is retried here.
                SKLog.log(e);
            }
        }

        /// <summary>
        /// Registers only when the token differs from the stored one or none is stored. The old
        /// token is unregistered and the property cleared before registering, so if registration
        /// fails the property stays empty and the next run registers again without another
        /// unregister. Example: with "A" stored and "B" new, it unregisters "A", clears the
        /// property and registers "B", storing "B" only if registerPushToken returned true.
        /// </summary>
        void SendRegistrationToAppServer(string token)
        {
            var oldToken = SKProperties.GetValue("PushDeviceToken");
            bool tokenRegistered = false;

            if (string.IsNullOrEmpty(oldToken) || !oldToken.Equals(token))
            {
                if (!string.IsNullOrEmpty(oldToken))
                {
                    AppVociDroidSingleton.Instance.unregisterPushToken(oldToken);
                    SKProperties.SetValue("PushDeviceToken", null);
                }

                // deviceToken is updated even when the registration that follows fails.
                AppVociDroidSingleton.Instance.deviceToken = token;
                tokenRegistered = AppVociDroidSingleton.Instance.registerPushToken(token);
            }

            if (tokenRegistered)
            {
                SKProperties.SetValue("PushDeviceToken", token);
            }

        }
    }

    [Service(Exported = false), IntentFilter(new[] { "com.google.android.gms.iid.InstanceID" })]
    class ICAIDListenerService : InstanceIDListenerService
    {
        public override void OnTokenRefresh()
        {
            var intent = new Intent(this, typeof(GaldaLioGcmRegistrationService));
            StartService(intent);
        }
    }


    [Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
    public class ICAGcmListenerService : GcmListenerService
    {
        public override void OnMessageReceived(string from, Bundle data)
        {
            if (AppVociDroidSingleton.isInitialized() && AppVociDroidSingleton.Instance.isAppBackgrounded == false)
            {
                AppVociDroidSingleton.Instance.openNotification(data, true);
                return;
            }

            var intent = new Intent(this, typeof(SplashActivity_v2));
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            intent.PutExtras(data);
            // The id is derived from milliseconds since the tick epoch, truncated to int, so
            // successive notifications get different ids and do not replace each other. As the
            // request code it keeps each notification's PendingIntent, with its own extras, apart.
            var id = (int)((DateTime.Now.Ticks) / 10000);
            var pendingIntent = PendingIntent.GetActivity(this, id, intent, PendingIntentFlags.OneShot);
            string alert = data.GetString("alert");
            var notificationBuilder = new Notification.Builder(this)
                    .SetSmallIcon(Resource.Drawable.ic_stat_default)
                    .SetContentTitle("GaldaLio")
                    .SetContentText(alert)
                    .SetAutoCancel(true)
                    .SetContentIntent(pendingIntent);

            var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
            notificationManager.Notify(id, notificationBuilder.Build());
        }
    }
}
