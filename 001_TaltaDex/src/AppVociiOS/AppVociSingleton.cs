/*
 * Keeps one shared instance that connects the app to its remote services, the downloaded content
 * database and state shared across screens. A database update runs as a chain: updateDb asks the
 * web service for a database path, handle_GetDbCompleted queues a zip download,
 * SKDownloadTaskCompleted extracts it into the documents folder, and initializeDb registers it
 * under the "CMS" key before the update delegate is told the result. The query methods read that
 * registered database on thread-pool tasks and pass their results to an
 * AppVociSingletonDbQueryDelegate callback, so initializeDb must have succeeded first. Push tokens
 * are registered by posting form data. A notification either triggers a database update or a
 * direct lookup, and both paths end in the loadContent hook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using GaldaLio;
using TaltaDex.Helpers;
using TaltaDex.Maps.GoogleV2;
using TaltaDex;
using TaltaDex.UI;
using TaltaDex.UI.Android;
using Android.Util;
using System.Collections;
using System.Threading.Tasks;
using Android.Net;
using System.IO;
using Android.Provider;
using Android.Net.Wifi;
using Android.Content.Res;
using TaltaDex.Maps;

namespace AppVociiOS
{
	/// <summary>
	/// Serves as the download delegate for its own database download and as its own update
	/// delegate, which lets openSkNotification pass itself to updateDb and have both success and
	/// failure continue into doQueryForNotification.
	/// </summary>
	public class AppVociSingleton : SKDownloadTaskDelegate, AppVociSingletonUpdateDbDelegate
    {
		/// <summary>
		/// Marked volatile so that a thread reading it outside the lock in Instance sees a fully
		/// constructed object; together with syncRoot it forms double-checked locking.
		/// </summary>
		protected static volatile AppVociSingleton instance;
        private static object syncRoot = new Object();
        /// <summary>
        /// Name of the database file that initializeDb looks for in the documents folder, so the
        /// downloaded zip must hold an entry with this name at its root.
        /// </summary>
        protected static string cmsFilename = "IpadCrm.db";

        public const string companyId = "draririx";
        public const string servicesUrlBase = "http://ws.example:8080/WebServices//";
        public const string serviceUsername = "SERVICE_USERNAME";
        public const string servicePasswordHash = "SERVICE_PASSWORD_HASH";

        /// <summary>
        /// Relative endpoint names that getUrlForService appends to servicesUrlBase; registration
        /// and unregistration use different endpoints and different form parameter names.
        /// </summary>
        public const string pushRegEndpoint = "registerDeviceServlet";
        public const string pushUnregEndpoint = "unregister";

		protected SKLog log;
        /// <summary>
        /// Kept as a field so that handle_GetDbCompleted can detach itself from the same client
        /// instance that raised the event.
        /// </summary>
        protected AppVociShared.AppVociAlmemexWebService.Almemex_service_storelocator service;
		/// <summary>
		/// Holds the task returned by the download scheduler; the download callbacks compare by
		/// reference against it and ignore every other task.
		/// </summary>
		protected SKDownloadTask updateDbDownloadTask;
		/// <summary>
		/// Set by each updateDb call, so when updates overlap only the delegate of the latest call
		/// receives the result.
		/// </summary>
		protected AppVociSingletonUpdateDbDelegate updateDelegate;

		/// <summary>
		/// Backing field for deviceToken; null means the properties store has not been read yet.
		/// </summary>
		protected string _deviceToken;

        // Test per verificare di essere ritornato inapp
        public bool detailFromMap = false;
        public bool mapFromDetail = false;

        public bool successLoadAlertTypeAnnotations = false;
        public bool successLoadAlertTypeMap = false;

        /// <summary>
        /// Title and text for the progress HUD shown by openSkNotification; they stay null until a
        /// caller sets them.
        /// </summary>
        public string hud_title = null;
        public string hud_message = null;

        /// <summary>
        /// Array copies of the pinmark title and colour lists, rebuilt at the end of
        /// loadItemsForAlertPinmarks; an index refers to the same entry in both arrays.
        /// </summary>
        public string[] itemsForAlertPinmarks = null;
        public Android.Graphics.Color[] colorsForAlertPinmarks = null;

        //variabile per evitare che un utente crei più avvisi sulla mappa. 
        public bool alertBuilderReady = false;

        //riferimeto alla classe DetailActivity_v2
        public DetailActivity_v2 detailActivity;
        //riferimeto alla classe DetailEventActivity_v2
        public DetailEventActivity_v2 detailEventActivity;
        protected SKStoreLocatorNotification lastNotification = null;
		/// <summary>
		/// Created once per instance from the service constants; the update chain uses it to record
		/// DbDownload on success and DbDownloadFailed with the error text.
		/// </summary>
		public SKStoreLocatorLogger logger { get; protected set; } = new SKStoreLocatorLogger(servicesUrlBase, companyId, serviceUsername, servicePasswordHash, null, 20);

        public DateTime lastTime = DateTime.Now;

        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both passed the outer test from
        /// creating two instances.
        /// </summary>
        public static AppVociSingleton Instance {
            get {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            // Logs the stack trace on first creation so the log shows which caller
                            // triggered it.
                            SKLog.info("INITIALIZING BASE SINGLETON! FROM:\n" + System.Environment.StackTrace);
                            instance = new AppVociSingleton();
                        }
                    }
                }

                return instance;
            }

        }

		// Download manager
		public SKDownloadScheduler downloadScheduler { get; protected set; }

		// Device push notification Id
        public string deviceToken
        {
            // Reads the stored token lazily on first access; a missing key yields "" rather than
            // null, so later reads return the cached "" without consulting the properties store
            // again.
            get
            {
				// Se non trovo il device token nel file properties allora lo restituisco vuoto
				if (_deviceToken == null) {
					_deviceToken = TaltaDex.Helpers.SKProperties.GetValue ("PushDeviceToken", "");
				}
                return _deviceToken;
            }
            // Replaces only the in-memory value; nothing here writes the token back to the
            // properties store.
            set
            {
                _deviceToken = value;
            }
        }

        /// <summary>
        /// Plain concatenation with no separator handling, so getUrlForService("unregister") gives
        /// servicesUrlBase immediately followed by "unregister"; the base must already end in a
        /// slash.
        /// </summary>
        public string getUrlForService(String service)
        {
            return string.Format("{0}{1}", servicesUrlBase, service);
        }

        /// <summary>
        /// Sends postData as a form-urlencoded POST and returns the whole response body as a
        /// string. Any failure, whether connection, timeout or HTTP error status, is logged and
        /// turned into a null return.
        /// </summary>
        protected string sendPostParameters(String endpoint, String postData)
        {
            try
            {
                string strUrl = getUrlForService(endpoint);

                // ContentLength must be the UTF-8 byte count rather than the character count: a
                // single "è" in postData counts as two bytes.
                byte[] dataStream = System.Text.Encoding.UTF8.GetBytes(postData);

                SKLog.debug(string.Format("Posting {0} to {1}", postData, strUrl));

                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(strUrl);

                request.Accept = "*/*";
                // Timeout is in milliseconds, so the request gives up after five seconds and the
                // catch below returns null.
                request.Timeout = 5000;
                // Disables caching so every call reaches the server instead of reusing an earlier
                // response.
                request.CachePolicy = new System.Net.Cache.HttpRequestCachePolicy(System.Net.Cache.HttpRequestCacheLevel.NoCacheNoStore);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = dataStream.Length;

                // The body must be fully written and the request stream closed before GetResponse
                // is called.
                System.IO.Stream newStream = request.GetRequestStream();
                newStream.Write(dataStream, 0, dataStream.Length);
                newStream.Close();

                // HttpWebRequest throws WebException for non-success status codes, so an error
                // response ends in the catch rather than being returned as a body.
                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();

                System.IO.StreamReader streamReader = new System.IO.StreamReader(response.GetResponseStream());
                string result = streamReader.ReadToEnd();
                // Uses the instance logger created in the constructor, unlike the static SKLog
                // calls around it.
                log.iinfo(result);

                streamReader.Close();
                response.Close();

                dataStream = null;
                postData = null;
                return result;

            }
            catch (Exception e)
            {
                // Swallows the exception after logging it; callers learn about the failure only
                // through the null return.
                SKLog.log(e);
            }

            return null;
        }

        /// <summary>
        /// Treats an empty response body as success. Example: "" gives true, while "OK" or a null
        /// from a failed request gives false.
        /// </summary>
        protected Boolean sendPostParametersWithBoolResult(String endpoint, String postData)
        {
            string res = sendPostParameters(endpoint, postData);
            if (res != null && res.Length == 0)
            {
                return true;
            } else
            {
                return false;
            }
        }

        /// <summary>
        /// Registers the device with the push service, identifying it by SKCostants.GUID and
        /// sending the token plus the lowercased current language code; returns true only when the
        /// server replies with an empty body.
        /// </summary>
        public Boolean registerPushToken(String deviceToken)
        {
            string strOS = "Unknow";
            // The OS value is fixed to "android"; the "Unknow" default above is overwritten
            // straight away.
            strOS = "android";
            // Values are inserted as they are, so the token and language code end up verbatim in
            // the form body.
            string postString = string.Format("app={0}&device={1}&deviceId={2}&regId={3}&lang={4}",
                                              companyId, strOS, SKCostants.GUID, deviceToken, SKLocalization.Instance.currentLanguageCode.ToLower());

            return sendPostParametersWithBoolResult(AppVociSingleton.pushRegEndpoint, postString);

        }

        /// <summary>
        /// Unregisters by sending the given token under the DeviceID parameter, with the same
        /// empty-body success rule as registration.
        /// </summary>
        public Boolean unregisterPushToken(String deviceToken)
        {

            string postString = string.Format("DeviceID={0}", deviceToken);

            return sendPostParametersWithBoolResult(AppVociSingleton.pushUnregEndpoint, postString);


        }

        /// <summary>
        /// One-shot handoff store that lets callers pass objects between components by a string
        /// key; guarded by locking the dictionary itself.
        /// </summary>
        protected Dictionary<string, object> _store = new Dictionary<string, object>();

        /// <summary>
        /// Each call generates a fresh GUID string as the key, so storing the same object twice
        /// gives two independent keys.
        /// </summary>
        public string storeObject(Object obj)
        {
            lock (_store)
            {
                string key = Guid.NewGuid().ToString();
                _store.Add(key, obj);
                return key;
            }
        }

        /// <summary>
        /// Reads and removes in one locked step, so a key can be redeemed once; a second call with
        /// the same key returns null. A null key returns null without locking.
        /// </summary>
        public Object getStoredObject(string key)
        {
            if (key !=null)
            {
                lock (_store)
                {
	                Object obj = null;

	                _store.TryGetValue(key, out obj);

	                // An entry whose stored value is null is reported as null and remains in the
	                // dictionary.
	                if (obj != null) {
						_store.Remove(key);
					}

	                return obj;
                }
            }

            return null;
        }

        public List<TaltaDex.Com_partner_shop_category_name> all_categories_alert = new List<TaltaDex.Com_partner_shop_category_name>();
        public List<TaltaDex.Com_partner_shop_mobile> mobiles_alert = new List<TaltaDex.Com_partner_shop_mobile>();
        public List<TaltaDex.Com_partner_event_mobile> events_alert = new List<TaltaDex.Com_partner_event_mobile>();
        /// <summary>
        /// These three lists stay index-aligned: entry i in each describes the same pinmark menu
        /// row, with its title, its category and subcategory ids, and its colour.
        /// </summary>
        public List<String> listItemsForAlertPinmarks = new List<String>();
        public List<ParametersForAlertPinmarks> listParametersForAlertPinmarks = new List<ParametersForAlertPinmarks>();
        public List<Android.Graphics.Color> listColorsForAlertPinmarks = new List<Android.Graphics.Color>();
        private Dictionary<Tuple<int, int>, System.Collections.IList> listaBeanSalvati = new Dictionary<Tuple<int, int>, System.Collections.IList>();
        private Dictionary<int, System.Collections.IList> listaSottocategorieSalvate = new Dictionary<int, System.Collections.IList>();
        private Dictionary<int, String> listaNomiCategorie = new Dictionary<int, String>();

        /// <summary>
        /// Public constructor used by Instance; it creates the logger bound to this object and the
        /// download scheduler that the database update uses.
        /// </summary>
        public AppVociSingleton()
        {
            log = new SKLog(this);
			downloadScheduler = new SKDownloadScheduler ();
        }

        /// <summary>
        /// Builds an image URL from the "imageUrlFormat" property, with {0} filled from
        /// "appCompany", {1} from path and {2} from filename. Example: format "{0}/img/{1}/{2}"
        /// with company "x", path "shops" and file "a.jpg" gives "x/img/shops/a.jpg"; a missing
        /// format property gives "".
        /// </summary>
        public static string getServiceAddressForImage(string path, string filename)
        {
                        return String.Format ( TaltaDex.Helpers.SKProperties.GetValue ("imageUrlFormat", "")
                                              ,TaltaDex.Helpers.SKProperties.GetValue ("appCompany", "")
                                              ,path
                                              ,filename);
                        
        }

        /// <summary>
        /// Fills only placeholder {0}, with the "appCompany" property, so a "downloadDbUrlFormat"
        /// that contains {1} makes String.Format throw FormatException.
        /// </summary>
        public static string getServiceAddressForDbDownload(string path, string filename)
        {
            return String.Format(TaltaDex.Helpers.SKProperties.GetValue("downloadDbUrlFormat", "")
                                                 ,TaltaDex.Helpers.SKProperties.GetValue ("appCompany", ""));

        }

        /// <summary>
        /// Concatenates the "dirImagesShop" property and the default image size with no separator.
        /// Example: "images/shop/" and "300" give "images/shop/300".
        /// </summary>
        public static string getShopImageCachePath(string filename = null)
        {

            return 
                TaltaDex.Helpers.SKProperties.GetValue("dirImagesShop", "") 
                    + getDefaultImageSize();
        }

        /// <summary>
        /// Same construction as the shop path, using the "dirImagesEvent" property.
        /// </summary>
        public static string getEventImageCachePath(string filename = null)
        {
            return
                TaltaDex.Helpers.SKProperties.GetValue("dirImagesEvent", "") 
                    + getDefaultImageSize();
        }

        public static string getCategoriesImageCachePath(string filename = null)
        {
            return
                TaltaDex.Helpers.SKProperties.GetValue("dirImagesShop", "") 
                    + getDefaultImageSize();

        }

        /// <summary>
        /// Returns "" when "defaultImageSize" is not configured, which leaves the cache path
        /// helpers with the bare directory.
        /// </summary>
        public static string getDefaultImageSize()
        {
            return TaltaDex.Helpers.SKProperties.GetValue("defaultImageSize", "");
        }

        #region SKDownloadTaskDelegate

        public void SKDownloadTaskProgress(SKDownloadTask downloadTask, long totalBytes, long downloadedBytes, double pctComplete, double transferRate)
        {

        }

        /// <summary>
        /// Reacts only to the database download task: it removes the old database, unzips the new
        /// one into the documents folder, then lets initializeDb decide whether the update
        /// succeeded.
        /// </summary>
        public void SKDownloadTaskCompleted(SKDownloadTask downloadTask, string fullFilePath, Stream dataStream)
        {
            if (downloadTask == updateDbDownloadTask) {
                log.idebug("Inizio unzip del file scaricato...");

                // Same path that initializeDb checks, so the existence test there reflects what
                // this extraction produced.
                String completePathDest = SKFSUtils.AppendPathComponent(SKCostants.DocumentsPath, AppVociSingleton.cmsFilename);

                // Controllo se sul device è già presente un vecchio db e lo elimino prima di estrarre quello nuovo
                if (SKFSUtils.FileExistsAtPath(completePathDest))
                {
                    log.idebug("Il file IpadCrm.db è già presente, verrà sovrascritto.");
                    // Deleting first is required because ZipFile.ExtractToDirectory throws
                    // IOException when a destination file already exists.
                    SKFSUtils.DeleteFileAtPath(completePathDest);
                }

                try {
                    // An extraction error is only logged here; it still surfaces as a failure
                    // because the old file was already removed and initializeDb then finds no
                    // database file.
                    System.IO.Compression.ZipFile.ExtractToDirectory(fullFilePath, SKCostants.DocumentsPath);
                } catch (Exception e) {
                    SKLog.log(e);
                }

                // Success means the database file exists and has been registered under "CMS"; only
                // then is the delegate notified and the download logged, in that order.
                if (initializeDb()) {
                    log.idebug("Il file è stato estratto correttamente!");
                    if (updateDelegate != null) {
                        updateDelegate.AppVociSingletonUpdateDbSucceded(this);
                    }
					logger.logUserOperation(SKStoreLocatorLogOperation.DbDownload, null,null);
                }
                else {
                    manageUpdateDbError("Impossibile estrarre il database");
                }
            }
        }

        /// <summary>
        /// Failures of unrelated download tasks are ignored; only the database download is routed
        /// to the shared error path.
        /// </summary>
        public void SKDownloadTaskFailed(SKDownloadTask downloadTask, string error)
        {
            if (downloadTask == updateDbDownloadTask) {
                manageUpdateDbError(error);
            }
        }

        public void SKDownloadTaskFinishedAnalyze(SKDownloadTask downloadTask, DateTime atTime, string error)
        {

        }

        public void SKDownloadTaskStartedDownload(SKDownloadTask downloadTask, DateTime atTime)
        {

        }

        #endregion

        #region Funzioni Gestione Eventi

        //passo la lista di tutti gli eventi (allEvents) e restituisco la lista dei soli eventi attivi
        public List<Com_partner_event_mobile> deleteOldEvents(List<Com_partner_event_mobile> allEvents)
        {

            // Builds full start moments by joining each nullable date's calendar day with the
            // matching time column's time of day. The filter keeps an event once its publication
            // moment has passed and today's date is not later than the deadline.
            List<Com_partner_event_mobile> ActiveEvents = new List<Com_partner_event_mobile>();

            foreach (Com_partner_event_mobile e in allEvents)
            {

                // la data di inizio dell'evento comprende anche la sua ora di inizio
                DateTime DateStart = e.date_start.Value.Date;
                // Each .Value throws InvalidOperationException when the column is null, which
                // aborts the whole call rather than skipping the event.
                TimeSpan TimeStart = e.time_start.Value.TimeOfDay;
                DateTime dataStart = DateStart.Add(TimeStart);

                // la data di fine dell'evento comprende anche la sua ora di fine
                DateTime DateEnd = e.date_end.Value.Date;
                TimeSpan TimeEnd = e.time_end.Value.TimeOfDay;
                DateTime dateEnd = DateEnd.Add(TimeEnd);

                // la data di inizio pubblicazione dell'evento comprende anche la sua ora di inizio pubblicazione
                DateTime DatePub = e.date_start_publication.Value.Date;
                TimeSpan TimePub = e.time_start_publication.Value.TimeOfDay;
                DateTime dataPub = DatePub.Add(TimePub);

                // The cast from the nullable deadline throws the same way when it is null.
                DateTime dataDeadline = (DateTime)e.deadline;

                // DateTime.Compare returns a positive value when the first argument is later.
                // Example: publication at 10:00 today with the clock at 09:00 gives a positive
                // result, so the event is left out until 10:00.
                int result2 = DateTime.Compare(dataPub, DateTime.Now);    // result =  1: data di pubblicazione in futuro
                // DateTime.Today is midnight, so a deadline stored as today at 00:00 compares as
                // equal and keeps the event for the whole of that day.
                int result3 = DateTime.Compare(DateTime.Today, dataDeadline);       // result = -1: entro data deadline
                int result1 = DateTime.Compare(dateEnd, DateTime.Now);    // result =  1: data di fine in futuro

                //1. la data di pubblicazione non supera la data corrente
                //2. la data corrente non supera la data di deadline
                if (result2 <= 0 && result3 <= 0)
                {
                    //l'evento viene aggiunto alla lista
                    ActiveEvents.Add(e);
                }
            }

            return ActiveEvents;
        }


        #endregion

        #region Funzioni Generiche

        /**
         * Converte da pixel a density-independent pixel
         */
        public static int convertPxToDp(int px)
        {
            // Divides by the system display density and adds 0.5 before the int cast truncates,
            // which rounds positive results to the nearest integer. Example: 45 px at density 2.0
            // gives 22.5 + 0.5 = 23 dp.
            float scale = Android.Content.Res.Resources.System.DisplayMetrics.Density;
            return (int) ((px) / scale + 0.5f);
        }

        /// <summary>
        /// Inverse of convertPxToDp with the same rounding. Example: 10 dp at density 1.5 gives
        /// 15.0 + 0.5 = 15.5, truncated to 15 px.
        /// </summary>
        public static int convertDpToPx(int dp) {
            
            float scale = Android.Content.Res.Resources.System.DisplayMetrics.Density;
            return (int) ((dp) * scale + 0.5f);
        }

        /// <summary>
        /// Returns a copy of the bitmap with rounded corners whose radius is given in dp; each
        /// square flag keeps that corner sharp. A null bitmap yields null.
        /// </summary>
        public static Bitmap getRoundedCornerBitmap(Android.Graphics.Bitmap bitmap, int dip, bool squareTL, bool squareTR, bool squareBL, bool squareBR)
        {
            Android.Graphics.Bitmap output = null;

            if (bitmap != null) {

                // converto il raggio
                int radiusDP = convertDpToPx(dip);

                int width = bitmap.Width;
                int height = bitmap.Height;

                // istanzio il bitmap 
                output = Android.Graphics.Bitmap.CreateBitmap(bitmap.Width, 
                        bitmap.Height, Android.Graphics.Bitmap.Config.Argb8888);

                // istanzio la canvas 
                Android.Graphics.Canvas canvas = new Android.Graphics.Canvas(output);

                // creo il colore di base 
                Android.Graphics.Color color = Android.Graphics.Color.ParseColor("#ffffffff");
                // istanzio il paint
                Android.Graphics.Paint paint = new Android.Graphics.Paint();

                // definisco un rettangolo
                Android.Graphics.Rect rect = new Android.Graphics.Rect(0, 0, width, height);
                Android.Graphics.RectF rectF = new Android.Graphics.RectF(rect);
                float roundPx = radiusDP;

                // stabilisco la modalità anti aliasing ed episodi simili
                paint.AntiAlias = true;
                // Starts from a fully transparent ARGB_8888 canvas and paints an opaque white
                // rounded rectangle; that shape becomes the mask the source bitmap is clipped to.
                canvas.DrawARGB(0, 0, 0, 0);

                // scelgo il colore di default
                paint.Color = color;

                // disegno un rettangolo dalle seguenti dimensioni rispetto al canvas 
                canvas.DrawRoundRect(rectF, roundPx, roundPx, paint);

                // trasformo i rect del paint in square per poter riempire meglio il riquadro color
                if (squareTL)
                    canvas.DrawRect(0, 0, width / 2, height / 2, paint);

                // Like the top-left branch, each flag fills one quadrant with a plain rectangle,
                // covering the rounded curve so that corner stays square. Halves use integer
                // division: a width of 101 splits at 50.
                if (squareTR)
                    canvas.DrawRect(width / 2, 0, width, height / 2, paint);

                if (squareBL)
                    canvas.DrawRect(0, height / 2, width / 2, height, paint);

                if (squareBR)
                    canvas.DrawRect(width / 2, height / 2, width, height, paint);

                // disegno la canvas in merge
                paint.SetXfermode(new Android.Graphics.PorterDuffXfermode(Android.Graphics.PorterDuff.Mode.SrcIn));
                // SrcIn keeps source pixels only where the destination mask is opaque, so the
                // bitmap shows through the white shape and stays transparent outside the rounded
                // corners.
                canvas.DrawBitmap(bitmap, rect, rect, paint);
            }

            // pulisco dalla memoria l'esubero di oggetti
            System.GC.Collect();

            // GC.Collect runs on both paths before returning, including when the input was null.
            return output;
        }

        /// <summary>
        /// Falls back to opaque white when the key is missing; a stored string that ParseColor
        /// cannot read makes it throw.
        /// </summary>
        public static Color setColorFromConfigurationAndroid(string key) {

            string strColor = TaltaDex.Helpers.SKProperties.GetValue(key, "#ffffffff");

            Color color = Color.ParseColor(strColor);
            return color;

        }

        public static Android.Net.Uri setImageUriFromConfigurationAndroid(string resourcefolder, string key) {

            string filename = TaltaDex.Helpers.SKProperties.GetValue(key, "unnamed");
            string packageName = TaltaDex.Helpers.SKProperties.GetValue("packageName", "AppVoci.AppVoci");

            Android.Net.Uri imageResourceURI = Android.Net.Uri.Parse("android.resource://" + packageName + "/" + resourcefolder + "/" + filename);

            return imageResourceURI;

        }

        /// <summary>
        /// Parses with the invariant culture so that "1.5" reads as one and a half whatever the
        /// device locale; a missing key gives 1.
        /// </summary>
        public static float setFloatFromConfiguration(string key) {

            string stringa = "1";
            stringa = TaltaDex.Helpers.SKProperties.GetValue(key, "1");
            return System.Convert.ToSingle(stringa, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Convert.ToInt32 on a string throws FormatException for non-integers such as "1.5"; a
        /// missing key gives 1.
        /// </summary>
        public static int setIntFromConfiguration(string key) {

            string stringa = "1";
            stringa = TaltaDex.Helpers.SKProperties.GetValue(key, "1");
            return System.Convert.ToInt32(stringa);
        }

        /// <summary>
        /// Reads an integer dp value and converts it to pixels. Example: "8" at density 2.0 gives
        /// 16 px.
        /// </summary>
        public static int setDpFromConfigurationAndConvertInPx (string key) {

            string stringa = "1";
            stringa = TaltaDex.Helpers.SKProperties.GetValue(key, "1");
            int size = System.Convert.ToInt32(stringa);
            size = AppVociSingleton.convertDpToPx(size);
            return size;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "True" or "1" give false, and so does a missing
        /// key.
        /// </summary>
        public static Boolean getBooleanFromConfiguration(string key) {
            
            Boolean result = false;
            if (TaltaDex.Helpers.SKProperties.GetValue(key, "false") == "true") {
                result = true;
            }
            
            return result;

        }

        #endregion

        #region Alert Methods

        //inizializza le array e le variabili necessarie per il menu di scelta delle pinmarks da mostrare sulla mappa
        //funzione da richiamare la prima volta che si avvia l'applicazione
        //settando alertBuilderReady = false;
        //poi da richiamare quando avviene un aggiornamento del db
        public async void loadItemsForAlertPinmarks()
        {
            // Rebuilds the pinmark filter menu on a thread-pool task. As an async void method it
            // cannot be awaited, so callers learn it has finished from alertBuilderReady rather
            // than from a returned task.
            await Task.Run(() =>
            {
                TaltaDex.DBManagerSingleton dnmanager = null;
                dnmanager = TaltaDex.DBManagerSingleton.Instance;

                // Clearing first makes a reload after a database update replace the previous
                // entries instead of appending to them.
                listItemsForAlertPinmarks.Clear();
                listParametersForAlertPinmarks.Clear();
                listColorsForAlertPinmarks.Clear();
                //carica le categorie dal db e le inserisce nell'array listItemsForAlertPinmarks
                all_categories_alert = this.getAllDbCategories();
                foreach (Com_partner_shop_category_name category in all_categories_alert)
                {
                    //se è la sezione eventi che sta nella categoria con id = 5
                    if (category.id.ToString() == "5")
                    {
                        //carico itemsForAlertPinmarks con il titolo della sezione
                        listItemsForAlertPinmarks.Add(category.title);
                        //carico listParametersForAlertPinmarks con i parametri({ categoryId = "" + category.id, categoryNameId = "" + "" }) id_cat, id_subcat
                        listParametersForAlertPinmarks.Add(new ParametersForAlertPinmarks("" + category.id, ""));
                        //setto il colore della pinmark a rosso
                        listColorsForAlertPinmarks.Add(Android.Graphics.Color.Red);

                        //carico gli eventi dal db relativi alla sezione eventi
                        List<Com_partner_event_category_name> category_names = Com_partner_event_category_nameDAO.getList(dnmanager.getDbManager("CMS"));
                        //per ogni evento
                        foreach (Com_partner_event_category_name event_category in category_names)
                        {
                            //carico itemsForAlertPinmarks con il titolo dell'evento
                            listItemsForAlertPinmarks.Add(event_category.title);
                            //carico listParametersForAlertPinmarks con i parametri({ categoryId = "" + category.id, categoryNameId = "" + event_category.id }) id_cat, id_subcat
                            listParametersForAlertPinmarks.Add(new ParametersForAlertPinmarks("" + category.id, "" + event_category.id));
                            //setto il colore della pinmark a nero
                            listColorsForAlertPinmarks.Add(Android.Graphics.Color.Black);
                        }
                    }
                    else
                    {
                        //carico itemsForAlertPinmarks con il titolo della sezione
                        listItemsForAlertPinmarks.Add(category.title);
                        //carico listParametersForAlertPinmarks con i parametri({ categoryId = "" + category.id, categoryNameId = "" + "" }) id_cat, id_subcat
                        listParametersForAlertPinmarks.Add(new ParametersForAlertPinmarks("" + category.id, ""));
                        //setto il colore della pinmark a rosso
                        listColorsForAlertPinmarks.Add(Android.Graphics.Color.Red);

                        //carico le sottocategorie dal db e le inserisce nell'array listItemsForAlertPinmarks
                        List<Com_partner_shop_category> categories = Com_partner_shop_categoryDAO.getList_categoryid(dnmanager.getDbManager("CMS"),"" + category.id);
                        //per ogni categoria
                        foreach (Com_partner_shop_category category_single in categories)
                        {
                            //carico itemsForAlertPinmarks con il titolo della categoria
                            listItemsForAlertPinmarks.Add(category_single.title);
                            //carico listParametersForAlertPinmarks con i parametri({ categoryId = "" + category.id, categoryNameId = "" + category_single.id }) id_cat, id_subcat
                            listParametersForAlertPinmarks.Add(new ParametersForAlertPinmarks("" + category.id, "" + category_single.id));
                            //setto il colore della pinmark a nero
                            listColorsForAlertPinmarks.Add(Android.Graphics.Color.Black);
                        }
                    }
                }

                // Array snapshots are taken after the loop, so the arrays match the lists as they
                // stood at the end of this run.
                itemsForAlertPinmarks = listItemsForAlertPinmarks.ToArray();
                colorsForAlertPinmarks = listColorsForAlertPinmarks.ToArray();

                // Set last, after both arrays are assigned, so a reader that sees true also finds
                // populated arrays.
                alertBuilderReady = true;
            }
            );
        }

        #endregion

        #region public methods

        /// <summary>
        /// Starts the update chain: the result reaches opDelegate through
        /// AppVociSingletonUpdateDbSucceded or AppVociSingletonUpdateDbFailed once the web call,
        /// download and extraction have finished or failed.
        /// </summary>
        public void updateDb(AppVociSingletonUpdateDbDelegate opDelegate)
        {
            updateDelegate = opDelegate;
            // A new client is created on every call, replacing the field that the completion
            // handler later uses to unsubscribe.
            service = new AppVociShared.AppVociAlmemexWebService.Almemex_service_storelocator();
            AppVociShared.AppVociAlmemexWebService.almemexServiceMobileLogRequest req = new AppVociShared.AppVociAlmemexWebService.almemexServiceMobileLogRequest();
            // Web service timeout in milliseconds, matching the five seconds used for the push
            // posts.
            service.Timeout = 5000;
            service.getDbCompleted += new AppVociShared.AppVociAlmemexWebService.getDbCompletedEventHandler(handle_GetDbCompleted);
            // The request is sent with the company id, service credentials and current language
            // code, and completion arrives through the getDbCompleted event.
            service.getDbAsync(req, AppVociSingleton.companyId, AppVociSingleton.serviceUsername, AppVociSingleton.servicePasswordHash, SKLocalization.Instance.currentLanguageCode);
        }

        #endregion

        #region WebService handlers

        /// <summary>
        /// Receives the web service reply; a usable db_path starts the zip download, and anything
        /// else goes to manageUpdateDbError.
        /// </summary>
        protected void handle_GetDbCompleted(object sender, AppVociShared.AppVociAlmemexWebService.getDbCompletedEventArgs args)
        {
            // Detaches first so a later updateDb on a new client cannot trigger this handler
            // twice; removal works with a new delegate because delegates compare equal by target
            // and method.
            service.getDbCompleted -= new AppVociShared.AppVociAlmemexWebService.getDbCompletedEventHandler(handle_GetDbCompleted);

            AppVociShared.AppVociAlmemexWebService.storelocatorGetDbResponse ris = null;
            // controlo se il webservice ha risposto
            try
            {
                // Reading Result rethrows when the async call failed or was cancelled, so the try
                // block is where transport errors are caught.
                ris = args.Result;
            }
            catch (Exception e)
            {
                manageUpdateDbError(e.Message);
                return;
            }

            // A reply without db_path is treated as a failure, using the event's error message
            // when there is one.
            if (ris != null && ris.db_path != null)
            {

                string baseUrl = AppVociSingleton.servicesUrlBase;

                string currentLanguage = SKLocalization.Instance.currentLanguageCode;

                // File da estrarre nello stoarge
                string downloadUrl = baseUrl + ris.db_path;
                // db_path is appended directly to the service base URL, so the server is expected
                // to return a path relative to it.
                log.idebug("DownloadDb url: " + downloadUrl);
                string downloadLocation = SKCostants.DocumentsPath;
                log.idebug("Db Location: " + downloadLocation);

                // The zip is saved beside the database in the documents folder, and
                // SKDownloadTaskCompleted later reads it from the full path it is given.
                string filename = "IpadCrm.zip";

                // Storing the returned task is what lets SKDownloadTaskCompleted and
                // SKDownloadTaskFailed recognise this download.
                updateDbDownloadTask = downloadScheduler.pushUrl(downloadUrl, filename, downloadLocation, this, false, true);
            }
            else
            {
                // Falls back to a generic message when the event carries no error object.
                manageUpdateDbError((args.Error != null) ? args.Error.Message : "Impossibile aggiornare");
            }


        }

        #endregion

        #region private methods

        /// <summary>
        /// Shared failure path for every stage of the update: it notifies the delegate and then
        /// logs DbDownloadFailed together with the error text.
        /// </summary>
        protected void manageUpdateDbError(string error)
        {
            if (updateDelegate != null) {
                updateDelegate.AppVociSingletonUpdateDbFailed(this, error);
            }
			logger.logUserOperation(SKStoreLocatorLogOperation.DbDownloadFailed, error, null);
        }

        /// <summary>
        /// Returns true when the database file exists and a manager for it has been registered.
        /// Every query method fetches the database with getDbManager("CMS"), so this must succeed
        /// before they run.
        /// </summary>
        public bool initializeDb()
        {
			

            // Creo il percorso del file zip nella directory del device
            String completePathDest = SKFSUtils.AppendPathComponent(SKCostants.DocumentsPath, AppVociSingleton.cmsFilename);

            // se il file esiste, allora crea il database manager per gestire i database
            if (SKFSUtils.FileExistsAtPath(completePathDest)) {

				TaltaDex.DBManagerSingleton dnmanager = TaltaDex.DBManagerSingleton.Instance;
                log.idebug("Singleton con dizionario di dnmanager creato.");

				// Registers a new manager under the "CMS" key, so after an update later queries
				// use the freshly extracted file.
				dnmanager.setDbManager("CMS", new TaltaDex.SKDBManagerBase(completePathDest,false));
                log.idebug("Nuovo DBManager inserito dentro il dizionario del singleton.");
                return true;
                
            }

            // A missing file leaves the current registration untouched and reports false.
            return false;
        }

        #endregion

        #region Db Methods

        /// <summary>
        /// Converts a null result from the DAO into an empty list so callers can enumerate it
        /// without a null check.
        /// </summary>
        public List<Com_partner_shop_category_name> getAllDbCategories()
        {
            List<Com_partner_shop_category_name> lista = Com_partner_shop_category_nameDAO.getList(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"));

            if (lista != null) {
                return lista;
            }

            return new List<Com_partner_shop_category_name>();
        }

        /// <summary>
        /// Looks up the section title and its subcategories for categoryId on a thread-pool task;
        /// the callback therefore runs off the UI thread, and UI work inside it must be marshalled
        /// back.
        /// </summary>
        public async virtual void getCategoryListWithId(int categoryId, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {

                TaltaDex.DBManagerSingleton dnmanager = null;
                dnmanager = TaltaDex.DBManagerSingleton.Instance;

                //nel giro dei namepart alla fine viene restituito l'ultimo elemento che mi serve
                String nameString = "";

                //estraggo dal db il campo title corrispondente all'id passato tramite la query Com_partner_shop_category_nameDAO.getList_id
                List<Com_partner_shop_category_name> namepart = Com_partner_shop_category_nameDAO.getList_id(dnmanager.getDbManager("CMS"), categoryId);
                // If several rows match, the last one's title wins; no match leaves nameString as
                // "".
                foreach (Com_partner_shop_category_name category_name in namepart)
                {
                    nameString = category_name.title;
                }

                //estraggo dal db i campi delle categorie corrispondenti all'id passato tramite la query Com_partner_shop_categoryDAO.getList_categoryid
                List<Com_partner_shop_category> namelist = Com_partner_shop_categoryDAO.getList_categoryid(dnmanager.getDbManager("CMS"), categoryId.ToString());

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonCategoriesList(this, namelist, nameString, categoryId);
                }

            }
            );
        }

        /// <summary>
        /// Same subcategory query without the title lookup: the caller's section name is passed
        /// through to the callback unchanged.
        /// </summary>
        public async virtual void getCategoryListWithId2(string nome_sezione, int categoryId, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {

                //estraggo dal db i campi delle categorie corrispondenti all'id passato tramite la query Com_partner_shop_categoryDAO.getList_categoryid
                List<Com_partner_shop_category> namelist = Com_partner_shop_categoryDAO.getList_categoryid(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId.ToString());

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonCategoriesList(this, namelist, nome_sezione, categoryId);
                }
            }


            );
        }

        /// <summary>
        /// Loads the shops of one category and subgroup, adding distances when a location is known,
        /// and reports the result to the delegate together with the ids and title it received.
        /// </summary>
        public async void getShopMobileList(string categoryId, string subgroupId, string subgroupTitle, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {

                TaltaDex.DBManagerSingleton dnmanager = null;
                dnmanager = TaltaDex.DBManagerSingleton.Instance;

                //preso una categoria e una sottocategoria, viene richiesto al database una lista di "esercenti"
                //da visualizzare a schermo
                List<Com_partner_shop_mobile> shop_mobile_tmp = new List<Com_partner_shop_mobile>();
                // If either id is null the query is skipped and the delegate still receives an
                // empty list.
                if (categoryId != null && subgroupId != null)
                {
                    shop_mobile_tmp = Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(dnmanager.getDbManager("CMS"), categoryId, subgroupId);

                    //se la posizione del cellulare è nota, calcolo la distanza di un esercente(= shopSingle)
                    //rispetto a dove si è correntemente posizionati antenne gps
                    SKLocation lastLocation = SKLocationManager.Instance.lastLocation;
                    // Without a last known location, distances are not set and the list stays in
                    // database order; Sort relies on the element type's default comparison.
                    if (lastLocation != null) {
                        foreach (var shopSingle in shop_mobile_tmp)
                        {
                            shopSingle.distance = lastLocation.distanceFromCoordinates(shopSingle.latitude, shopSingle.longitude);
                        }

                        //ordino per distanza crescente
                        shop_mobile_tmp.Sort();
                    }
                }

                if (dbDelegate != null) {
                    dbDelegate.AppVociSingletonShopList(this, shop_mobile_tmp, categoryId, subgroupId, subgroupTitle);
                }

            }
            );
        }

        /// <summary>
        /// Collects the shops of several subcategories into one list, in the order the categories
        /// are given; a shop matching more than one subcategory appears more than once.
        /// </summary>
        public async void getShopMobileList(List<Com_partner_shop_category> categories, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {

                TaltaDex.DBManagerSingleton dnmanager = null;
                dnmanager = TaltaDex.DBManagerSingleton.Instance;

                //preso una categoria e una sottocategoria, viene richiesto al database una lista di "esercenti"
                //da visualizzare a schermo
                List<Com_partner_shop_mobile> shop_mobile_tmp = new List<Com_partner_shop_mobile>();
                foreach (Com_partner_shop_category category in categories)
                {
                    // Each subcategory row supplies both keys: category_id gives the parent
                    // category, and id gives the subgroup.
                    List<Com_partner_shop_mobile> list_tmp = Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(dnmanager.getDbManager("CMS"), category.category_id.ToString() , category.id);
                    //alla lista di esercenti principale aggiungo gli esercenti trovati col database
                    shop_mobile_tmp.AddRange(list_tmp);
                }

                // No distance calculation or sorting is done on this path, and the callback
                // receives null for the ids and title.
                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList(this, shop_mobile_tmp, null, null, null);
                }

            }
            );
        }

        /// <summary>
        /// Returns every shop of a category regardless of subgroup, unsorted, with null ids and
        /// title in the callback.
        /// </summary>
        public async void getShopMobileList2(int categoryId, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {

                TaltaDex.DBManagerSingleton dnmanager = TaltaDex.DBManagerSingleton.Instance;

                List<Com_partner_shop_mobile> shop_mobile_tmp = Com_partner_shop_mobileDAO.getList_id_gruppo(dnmanager.getDbManager("CMS"),categoryId.ToString());

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList(this, shop_mobile_tmp, null, null, null);
                }
            }

            );
        }

        /// <summary>
        /// Same null-to-empty rule as getAllDbCategories, applied to the same query.
        /// </summary>
        public List<Com_partner_shop_category_name> get_All_Categories()
        {
            List<Com_partner_shop_category_name> lista = Com_partner_shop_category_nameDAO.getList(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"));

            if (lista != null)
            {
                return lista;
            }

            return new List<Com_partner_shop_category_name>();
        }

        /// <summary>
        /// Same as getCategoryListWithId2: the subcategories of categoryId, passed to the callback
        /// with the caller's section name.
        /// </summary>
        public async void get_Subcategories_With_ID(string nome_sezione, int categoryId, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {
                //estraggo dal db i campi delle categorie corrispondenti all'id passato tramite la query Com_partner_shop_categoryDAO.getList_categoryid
                List<Com_partner_shop_category> namelist = Com_partner_shop_categoryDAO.getList_categoryid(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId.ToString());

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonCategoriesList(this, namelist, nome_sezione, categoryId);
                }
            }
            );
        }

        /// <summary>
        /// Map query by category; action is passed unchanged to AppVociSingletonShopList2 so the
        /// receiver can tell which request the list answers.
        /// </summary>
        public async virtual void get_Mobiles_With_ID(string categoryId, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {
                // function getMap read from cms db shops with category id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId);
                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, null, null, action);
                }
            }
            );
        }

        /// <summary>
        /// Map query by category and subgroup, unsorted, with the subgroup id and title passed back
        /// to the delegate.
        /// </summary>
        public async void get_Mobiles_With_ID_SubID(string categoryId, string subgroupId, string subgroupTitle, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {
                //function getMap read from cms db shops with category id and shop id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, subgroupId);
                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, subgroupId, subgroupTitle, action);
                }
            }
            );
        }

        /// <summary>
        /// Map query filtered by category and a name search string, returned in database order.
        /// </summary>
        public async void get_Mobiles_With_ID_Name(string categoryId, string name, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {
                // function getMap read from cms db shops with category id and search
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo_nome(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, name);
                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, null, null, action);
                }
            }
            );
        }

        /* funzioni raggruppate con i loro nomi non adatti poiche' sono uguali alle precedenti la conversione di queste e' inglobata nelle precedenti */
        public List<Com_partner_shop_category_name> home_getAllDbCategories()
        {
            // Same null-to-empty rule and query as getAllDbCategories.
            List<Com_partner_shop_category_name> lista = Com_partner_shop_category_nameDAO.getList(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"));

            if (lista != null)
            {
                return lista;
            }

            return new List<Com_partner_shop_category_name>();
        }

        /// <summary>
        /// Subcategory lookup with the same callback shape as get_Subcategories_With_ID.
        /// </summary>
        public async void home_get_Subcategories_With_ID(string nome_sezione, int categoryId, AppVociSingletonDbQueryDelegate dbDelegate)
        {
            await Task.Run(() =>
            {
                //function getSubCategories read from cms db categories
                //estraggo dal db i campi delle categorie corrispondenti all'id passato tramite la query Com_partner_shop_categoryDAO.getList_categoryid
                List<Com_partner_shop_category> namelist = Com_partner_shop_categoryDAO.getList_categoryid(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId.ToString());

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonCategoriesList(this, namelist, nome_sezione, categoryId);
                }
            }
            );
        }

        public List<Com_partner_shop_category> home_getSubCategoriesForBanner()
        {
            // Queries banner subcategories for a fixed category id given as a string and returns
            // an empty list instead of null.
            List<Com_partner_shop_category> lista = Com_partner_shop_categoryDAO.getList_categoryid_banner(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"),"7");

            if (lista != null)
            {
                return lista;
            }

            return new List<Com_partner_shop_category>();
        }

        /// <summary>
        /// List-screen variant of get_Mobiles_With_ID that also sets distances and sorts when a
        /// location is known.
        /// </summary>
        public async virtual void lista1_get_Mobiles_With_ID(string categoryId, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {


                //function getMap read from cms db shops with category id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId);

                // Reads the location once, so every shop in the list is measured from the same
                // point.
                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile lsingle in list)
                    {
                        lsingle.distance = lastLocation.distanceFromCoordinates(lsingle.latitude, lsingle.longitude);
                    }
                    list.Sort();
                }

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, null, null, action);
                }

            }
            );
        }

        public async void lista1_get_Mobiles_With_ID_Name(string categoryId, string name, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {

                //function getMap read from cms db shops with category id and search
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo_nome_chiave(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, name);
                
                // Same distance and sort step applied to the keyword search results.
                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile lsingle in list)
                    {
                        lsingle.distance = lastLocation.distanceFromCoordinates(lsingle.latitude, lsingle.longitude);
                    }
                    list.Sort();
                }
                
                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, null, null, action);
                }

            }
            );
        }

        /// <summary>
        /// List-screen query by category and subgroup, with distance sorting when a location is
        /// available.
        /// </summary>
        public async void lista1_get_Mobiles_With_ID_SubID(string categoryId, string subgroupId, string subgroupTitle, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {

                //function getMap read from cms db shops with category id and shop id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, subgroupId);

                
                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile lsingle in list)
                    {
                        lsingle.distance = lastLocation.distanceFromCoordinates(lsingle.latitude, lsingle.longitude);
                    }
                    list.Sort();
                }

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, subgroupId, subgroupTitle, action);
                }
            }
            );
        }

        /// <summary>
        /// Paged variant: the database returns at most limit rows starting at offset.
        /// </summary>
        public async void lista2_get_Mobiles_With_ID_SubID(string categoryId, string subgroupId, string subgroupTitle, int limit, int offset, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {
                //function getMap read from cms db shops with category id and shop id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo_limit_offset(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, subgroupId, limit, offset);

                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile single in list)
                    {
                        single.distance = lastLocation.distanceFromCoordinates(single.latitude, single.longitude);
                    }
                    // Sorting happens after paging, so it reorders only the rows of the requested
                    // page.
                    list.Sort();
                }

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, subgroupId, subgroupTitle, action);
                }
            }
            );
        }

        /// <summary>
        /// Map query through getList_formap with an empty subgroup for category-wide results, then
        /// the same distance and sort step.
        /// </summary>
        public async virtual void mappa_get_Mobiles_With_ID(string categoryId, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {
                // function getMap read from cms db shops with category id                
                
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_formap(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, "");
                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile lsingle in list)
                    {
                        lsingle.distance = lastLocation.distanceFromCoordinates(lsingle.latitude, lsingle.longitude);
                    }
                    list.Sort();
                }                

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, null, null, action);
                }
            }
            );

        }

        /// <summary>
        /// Map query through getList_formap for one subgroup, sorted by the element comparison when
        /// a location is known.
        /// </summary>
        public async void mappa_get_Mobiles_With_ID_SubID(string categoryId, string subgroupId, string subgroupTitle, AppVociSingletonDbQueryDelegate dbDelegate, appVociAction action)
        {
            await Task.Run(() =>
            {

                //function getMap read from cms db shops with category id and shop id
                List<Com_partner_shop_mobile> list = Com_partner_shop_mobileDAO.getList_formap(TaltaDex.DBManagerSingleton.Instance.getDbManager("CMS"), categoryId, subgroupId);

                TaltaDex.SKLocation lastLocation = TaltaDex.SKLocationManager.Instance.lastLocation;
                if (lastLocation != null)
                {
                    foreach (Com_partner_shop_mobile lsingle in list)
                    {
                        lsingle.distance = lastLocation.distanceFromCoordinates(lsingle.latitude, lsingle.longitude);
                    }
                    list.Sort();
                }

                if (dbDelegate != null)
                {
                    dbDelegate.AppVociSingletonShopList2(this, list, categoryId, subgroupId, subgroupTitle, action);
                }
            }
            );
        }

        #endregion

        #region Notification Methods

        /// <summary>
        /// Remembers the notification and shows the HUD; with needsReload it refreshes the database
        /// first and continues through the update delegate callbacks, otherwise it queries the
        /// current database at once.
        /// </summary>
        public void openSkNotification(SKStoreLocatorNotification notification, bool needsReload)
        {
            lastNotification = notification;

            if (needsReload)
            {
				SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
                // Passes this object as the delegate, so both success and failure lead back to
                // doQueryForNotification, which hides the HUD.
                AppVociSingleton.Instance.updateDb(this);
            }
            else
            {
				SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
                doQueryForNotification();
            }
        }

        /// <summary>
        /// Resolves the pending notification to a database record and hands it to loadContent, then
        /// clears it so it is handled once. The HUD is hidden even when nothing was pending.
        /// </summary>
        public void doQueryForNotification()
        {
			if (lastNotification != null)
            {
				TaltaDex.DBManagerSingleton dnmanager = null;
				dnmanager = TaltaDex.DBManagerSingleton.Instance;

                // Event notifications are looked up by their integer id and shop notifications by
                // their string id; other types are cleared without a lookup.
                switch (lastNotification.type)
                {
                    case SKStoreLocatorNotificationType.Event:
                        {
                            Com_partner_event_mobile detail = Com_partner_event_mobileDAO.getItem(dnmanager.getDbManager("CMS"), new Com_partner_event_mobile_pkey(lastNotification.objectIntegerId));

                            // An id of 0 is taken to mean no matching event row was found.
                            if (detail.id != 0) {

                                loadContent(detail);
                            }
                        }
                        break;
                    case SKStoreLocatorNotificationType.Shop:
                        {
                            Com_partner_shop_mobile detail = Com_partner_shop_mobileDAO.getItem(dnmanager.getDbManager("CMS"), new Com_partner_shop_mobile_pkey( lastNotification.objectId ));

                            // For shops, a null id is taken to mean no matching row was found.
                            if (detail.id  != null) {
                                loadContent(detail);
                            }
                        }
                        break;
                }

                // Cleared even when no record matched, so a repeated call does nothing until a new
                // notification arrives.
                lastNotification = null;
            }

          // Hides the HUD shown in openSkNotification, on both the update path and the direct
          // path.
          SKProgressHud.SharedInstance.Hide(true);
        }

        #endregion

        #region AppVociSingletonUpdateDbDelegate

        /// <summary>
        /// Runs the pending notification query against the database that was just registered.
        /// </summary>
        public void AppVociSingletonUpdateDbSucceded(AppVociSingleton singleton)
        {
            // if after cms download we have a notification then load detail
            doQueryForNotification();
        }

        /// <summary>
        /// Also runs the query after a failed update, using whatever database is currently
        /// registered, so the HUD is still hidden.
        /// </summary>
        public void AppVociSingletonUpdateDbFailed(AppVociSingleton singleton, string error)
        {
            doQueryForNotification();
        }

        #endregion

        #region some methods with no declaration

        /// <summary>
        /// Empty hook reached from doQueryForNotification with the event or shop record; an
        /// override decides how the record is shown.
        /// </summary>
        public virtual void loadContent(SKBeanBase detail)
		{
			
		}

		#endregion
    }
}
