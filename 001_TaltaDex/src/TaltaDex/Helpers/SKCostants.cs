using System;
using System.Collections.Generic;
using System.Text;
using Android.Content;
using Android.Views;
using Android.App;

#if __ANDROID__
using Android.Graphics;
#endif

namespace TaltaDex.Helpers
{
	public class SKCostants
	{
		protected static String docPath = "";
		protected static String appSupportPath = "";
		protected static String cachePath = "";

		protected static String guid = null;

		public static String Device { get; protected set; }
		public static String SystemVersion { get; protected set; }

		public static String AppName  { get; protected set; }
		public static String AppVersion  { get; protected set; }
		public static String PackageName { get; protected set; }
		public static String UserAgent { get; protected set; } = "";

        protected static Boolean? isIPhoneX = null;
        protected static int? deviceWidth = null;

		public static String GUID
		{
			get
			{
				if (guid == null)
				{
					guid = SKProperties.GetValue("AppGUID");

					if (guid == null)
					{
						guid = Guid.NewGuid().ToString();
						SKProperties.SetValue("AppGUID", guid, null, true);
					}

				}
				return guid;
			}

		
		}



		public SKCostants()
		{
		}

#if __ANDROID__
        protected static void androidCostantsInit(Android.Content.Context mainActivity)
        {
            if (mainActivity != null)
            {
                if (mainActivity is Activity)
                    deviceWidth = SymeNia.SKAndroidHelper.getScreenSize((Activity)mainActivity).X;

                Java.IO.File file = null;

                file = mainActivity.FilesDir;
                if (file != null)
                {
                    docPath = file.AbsolutePath;
                    appSupportPath = docPath;
                }

                file = mainActivity.CacheDir;
                if (file != null)
                    cachePath = file.AbsolutePath;

                try
                {
                    String ua = Android.Webkit.WebSettings.GetDefaultUserAgent(mainActivity);
                    if (ua != null)
                        UserAgent = ua;
                }
                catch (Exception)
                {

                }

                PackageName = mainActivity.PackageName;
                Android.Content.PM.PackageInfo pInfo = mainActivity.PackageManager.GetPackageInfo(mainActivity.PackageName, 0);
                AppVersion = pInfo.VersionName;
                if (mainActivity.ApplicationInfo.LabelRes != 0)
                {
                    AppName = mainActivity.GetString(mainActivity.ApplicationInfo.LabelRes);
                }
                if (AppName == null)
                {
                    AppName = pInfo.PackageName;
                }
            }
            
            Device = Android.OS.Build.Model;
			SystemVersion = Android.OS.Build.VERSION.Release;

		}
#endif

        public static void initSharedInstance(object initObject)
        {
            try
            {
#if __ANDROID__
                androidCostantsInit((Android.Content.Context)initObject);
#endif
            }
            catch (Exception e)
            {
                SKLog.log(e);
            }


        }

        public static String DocumentsPath
        {
            get
            {
                return docPath;
            }
        }

        public static String ApplicationSupportPath
        {
            get
            {
                return appSupportPath;
            }
        }

        public static String CachePath
        {
            get
            {
                return cachePath;
            }
        }


        public static Boolean copyFileFromResource(string resourcePath, string destPath)
        {
#if __ANDROID__
            try
            {
                using (var fromStream = Android.App.Application.Context.Assets.Open(resourcePath))
                using (var toStream = System.IO.File.Create(destPath))
                {
                    fromStream.CopyTo(toStream);
                    toStream.Close();
                    fromStream.Close();
                }
                return true;
            }
            catch (Exception e)
            {
                SKLog.log(e);
            }
#endif
            return false;
        }

        public static  Boolean IsIPhoneX
        {
            get
            {
                if (isIPhoneX == null)
                    isIPhoneX = false;
                
                return isIPhoneX.Value;
            }
        }

        public static int DeviceWidth
        {
            get
            {
                if (deviceWidth == null)
                    deviceWidth = 0;

                return deviceWidth.Value;
            }
        }
	}
}
