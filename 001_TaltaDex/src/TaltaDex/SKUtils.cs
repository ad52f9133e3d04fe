using System;
using System.Globalization;

namespace TaltaDex
{
	public static class SKUtils {
		public static object getWeakObject(WeakReference wr){
			return wr != null && wr.IsAlive ? wr.Target : null;
		}

		public static void setWeakObject(ref WeakReference wr, object value){
			wr = value == null ? null : new WeakReference(value);
		}

		/// <summary>
		/// Last non-empty path segment: "https://www.facebook.com/page/" and "page" both give "page".
		/// </summary>
		public static string getLastUrlPart(string url){
			if (String.IsNullOrEmpty(url)) return url;
			var parts = url.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
			return parts.Length == 0 ? "" : parts[parts.Length - 1];
		}

		public static string dateToString(DateTime? date){
			return dateToStringWithFormat(date, "d");
		}

		public static string dateToStringWithFormat(DateTime? date, string format){
			return date.HasValue ? date.Value.ToString(format) : "";
		}

		/// <summary>
		/// Invariant form with a dot, as SQL and URLs want it: 45.46, never 45,46.
		/// </summary>
		public static string doubleToSql(double value){
			return value.ToString(CultureInfo.InvariantCulture);
		}
	}
}
