/*
 * Android implementation of the localization service. It discovers locales from the app's assets
 * and picks the startup locale from a saved preference or the device configuration. setLocale
 * switches the app's resource configuration and persists the choice, and localizedString resolves
 * keys to string resources. SKLocalizationInit fills availableLocalizations and availableLanguages
 * in parallel, and setLocale relies on that to look up the display name by index.
 */
using System;
using Android.Content;
using Android.App;
using Java.Util;

namespace SymeNia
{
	public class SKDroidLocalization : TaltaDex.SKLocalization {

		public SKDroidLocalization():base(null,true,false){}
		public SKDroidLocalization(string defaultLocale = null,bool persistentChanges = true):
		base(defaultLocale,persistentChanges,false){}

		/// <summary>
		/// Replaces the process-wide TaltaDex.SKLocalization.Instance and returns it.
		/// </summary>
		static public TaltaDex.SKLocalization initSharedInstance(string defaultLocale = null,bool persistentChanges = true){
			TaltaDex.SKLocalization.Instance = new SKDroidLocalization (defaultLocale,persistentChanges);
			return TaltaDex.SKLocalization.Instance;
		}

		static public string GetPlatformPreferredLocale(){
			return Android.App.Application.Context.Resources.Configuration.Locale.Language; 
		}
		/// <summary>
		/// Priority: the saved AppLanguage preference, then the configuration locale's language,
		/// then the platform locale, then defaultLocale.
		/// </summary>
		override public string getApplicationPreferredLocale(){
			var prefs = Application.Context.GetSharedPreferences("AppPreferences", FileCreationMode.Private);
			var preferredUiLang = prefs.GetString("AppLanguage", null);

			if (preferredUiLang != null) {
				return preferredUiLang;
			}else{
				var locale =  Application.Context.Resources.Configuration.Locale;
				if (locale != null) {
					return locale.Language;
				}else{
					var lng = getPlatformPreferredLocale();
					if(lng!=null){
						return lng;
					}else{
						return this.defaultLocale;
					}
				}
			}
		}
			
		protected bool isValid(Locale locale) {
			try {
				// An exception while reading ISO3Language counts as invalid, as do a null locale
				// and an empty code.
				return locale != null && !String.IsNullOrEmpty(locale.ISO3Language);
			}
			catch (Exception)
			{
				return false;
			}
		}


		override protected void SKLocalizationInit(){
			var assets = Android.App.Application.Context.Assets.GetLocales ();

			foreach (String lang in assets) {
				var locale = new Java.Util.Locale (lang);

				if(isValid(locale)){
					String country = null;
					if (locale.Country != null) {
						country = locale.GetDisplayCountry (locale);
					}
					// Display names are in the locale's own language: the language, with the
					// country in parentheses when present. If no language name exists, the country
					// or the raw code is used.
					String language = locale.GetDisplayLanguage(locale);
					if (language == null) {
						language = String.IsNullOrEmpty (country) ? lang : country;
					} else if (!String.IsNullOrEmpty (country)) {
						language = String.Format ("{0}({1})", language, country);
					}

					// The default locale is put first in both lists, keeping them index-aligned.
					if (lang.Equals (this.defaultLocale)) {
						availableLocalizations.Insert (0, lang);
						availableLanguages.Insert (0, language);
					} else {
						availableLocalizations.Add (lang);
						availableLanguages.Add (language);
					}

					// Maps each display name back to its asset code.
					_lang_locs [language] = lang;
				}
			}

			setLocale (getApplicationPreferredLocale ());
		}

		override public bool setLocale(string locale){
			if (string.IsNullOrWhiteSpace (locale)) {
				return false;
			}

			// Re-setting the current locale does nothing but still reports success.
			if (locale.Equals (currentLocale)) {
				log.idebug (string.Format ("Locale {0} is yet setted, ignoring request", locale));
				return true;
			}

			int i = 0;
			bool flgOk = false;

			foreach (string lngVal in availableLocalizations) {
				if (String.Equals (lngVal, locale, StringComparison.OrdinalIgnoreCase)) {
					flgOk = true;
					break;
				}
				i++;
			}

			// Fallback match on the first two letters: 'en-US' with no exact entry matches the
			// first available locale starting with 'en', which then becomes the locale that is
			// set.
			if (!flgOk) {
				var tmpLocale = locale;
				if (locale.Length > 2) {
					tmpLocale = locale.Substring (0, 2);
				}


				i = 0;
				foreach (string lngVal in availableLocalizations) {
					if (lngVal.Length >= 2 && String.Equals (lngVal.Substring (0, 2), tmpLocale, StringComparison.OrdinalIgnoreCase)) {
						log.idebug (string.Format ("Locale {0} was not supported, switching to {1}", locale, lngVal));
						locale = lngVal;
						flgOk = true;
						break;
					}
					i++;
				}

				if (!flgOk) {
					log.idebug (string.Format ("Locale {0} not supported", locale));

					// The default locale is tried only while no locale is set yet, and the call
					// still returns false.
					if(currentLocale == null && defaultLocale!=null && !defaultLocale.Equals(locale)){
						setLocale(defaultLocale);
					}

					return false;
				}
			}

			var disp = Android.App.Application.Context.Resources.DisplayMetrics;
			var config = Android.App.Application.Context.Resources.Configuration;
			config.Locale = new Java.Util.Locale (locale);
			Android.App.Application.Context.Resources.UpdateConfiguration (config, disp);

			currentLocale = locale;
			// i is the matched index in availableLocalizations, used for the parallel
			// availableLanguages list.
			currentLanguage = availableLanguages[i];

			log.iinfo (string.Format ("Locale changed to {0}", locale));

			// Persisting writes the same preference key that getApplicationPreferredLocale reads
			// first.
			if (_persistentChanges) {
				var prefs = Android.App.Application.Context.GetSharedPreferences ("AppPreferences", FileCreationMode.Private);
				ISharedPreferencesEditor prefEditor = prefs.Edit ();
				prefEditor.PutString ("AppLanguage", locale);
				prefEditor.Commit ();
			}

			return true;
		}

		override public string localizedString(string key,string defaultValue = null,string table=null){
			try{
				
				var resid = Application.Context.Resources.GetIdentifier (key, "string",
				                                                           Application.Context.PackageName);

				if (resid >= 0) {
					return Application.Context.Resources.GetString (resid);
				}
			}catch(Exception ex){
				TaltaDex.SKLog.error ("[SKDroidLocalization] Unable to get translation for:"+key);
				TaltaDex.SKLog.log (ex);
			}

			// Any lookup error is logged; the result falls back to defaultValue, or to the key
			// itself.
			if (defaultValue != null) return defaultValue; 
			return key;
		}
		override public string localizedNameForLocale(string locale){
			var lx = new Locale (locale);
			if (lx == null) {
				lx = Locale.Default;
			}
			return lx.DisplayName;
		}
	}
}
