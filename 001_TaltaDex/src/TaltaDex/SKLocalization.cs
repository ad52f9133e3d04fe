using System;
using System.Collections.Generic;
using System.Globalization;

namespace TaltaDex
{
	/// <summary>
	/// Shared localization: the platform subclass fills the locale lists in SKLocalizationInit, run by the constructor.
	/// </summary>
	public abstract class SKLocalization {
		public static SKLocalization Instance { get; set; }

		protected string defaultLocale;
		protected bool _persistentChanges;
		protected List<string> availableLocalizations = new List<string>();
		protected List<string> availableLanguages = new List<string>();
		protected Dictionary<string, string> _lang_locs = new Dictionary<string, string>();
		protected SKLog log;

		public string currentLocale { get; protected set; }
		public string currentLanguage { get; protected set; }

		/// <summary>
		/// Language part of the current locale ("en" for "en-US"), else of the default locale.
		/// </summary>
		public string currentLanguageCode {
			get { return (currentLocale ?? defaultLocale ?? "").Split('-', '_')[0]; }
		}

		protected SKLocalization(string defaultLocale, bool persistentChanges, bool deferInit){
			this.defaultLocale = defaultLocale;
			_persistentChanges = persistentChanges;
			log = new SKLog(this);
			if (!deferInit) SKLocalizationInit();
		}

		public virtual string getPlatformPreferredLocale(){
			var name = CultureInfo.CurrentUICulture.Name;
			return String.IsNullOrEmpty(name) ? null : name;
		}

		protected abstract void SKLocalizationInit();
		public abstract string getApplicationPreferredLocale();
		public abstract bool setLocale(string locale);
		public abstract string localizedString(string key, string defaultValue = null, string table = null);
		public abstract string localizedNameForLocale(string locale);
	}
}
