/*
 * Writes log lines to standard error. Static calls write them untagged; an SKLog instance prefixes
 * each line with its owner's type name. A line is written only when its level is not below the
 * shared static level.
 */
using System;

namespace TaltaDex
{
	/// <summary>
	/// Log lines to standard error, static or tagged with an owner's type name; lines below level are dropped.
	/// </summary>
	public class SKLog {
		public static SKLOGLEVEL level { get; set; } = SKLOGLEVEL.SKLOGLEVEL_INFO;

		protected string tag;

		public SKLog(object owner){
			// A null owner gives untagged lines, the same as the static methods.
			tag = owner == null ? null : owner.GetType().Name;
		}

		static void write(SKLOGLEVEL lvl, string tag, string message){
			// Compares the enum's underlying values, so raising level silences every lower-valued
			// level for all loggers at once.
			if (lvl < level) return;
			// Substring(11) strips the 11-character "SKLOGLEVEL_" prefix, so SKLOGLEVEL_INFO
			// prints as "[INFO]".
			Console.Error.WriteLine("[{0}] {1}{2}", lvl.ToString().Substring(11), tag == null ? "" : tag + ": ", message);
		}

		public static void debug(string message){ write(SKLOGLEVEL.SKLOGLEVEL_DEBUG, null, message); }
		public static void info(string message){ write(SKLOGLEVEL.SKLOGLEVEL_INFO, null, message); }
		public static void error(string message){ write(SKLOGLEVEL.SKLOGLEVEL_ERROR, null, message); }
		public static void error(Exception e){ write(SKLOGLEVEL.SKLOGLEVEL_ERROR, null, e?.ToString()); }
		public static void log(Exception e){ write(SKLOGLEVEL.SKLOGLEVEL_ERROR, null, e?.ToString()); }

		public void idebug(string message){ write(SKLOGLEVEL.SKLOGLEVEL_DEBUG, tag, message); }
		public void iinfo(string message){ write(SKLOGLEVEL.SKLOGLEVEL_INFO, tag, message); }
		public void iwarning(string message){ write(SKLOGLEVEL.SKLOGLEVEL_WARNING, tag, message); }
		public void ierror(string message){ write(SKLOGLEVEL.SKLOGLEVEL_ERROR, tag, message); }
		public void ilog(Exception e){ write(SKLOGLEVEL.SKLOGLEVEL_ERROR, tag, e?.ToString()); }
	}
}
