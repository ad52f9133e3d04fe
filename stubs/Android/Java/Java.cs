// Stands in for Mono.Android's bindings of java.lang (Throwable, ICharSequence, reflect), java.io (File, FileInputStream)
// and java.util (Locale): plain objects over .NET's file system and CultureInfo.
using System;
using System.Globalization;

namespace Java.Lang
{
	public interface ICharSequence : Android.Runtime.IJavaObject
	{
		char CharAt (int index);
		int Length ();
	}

	public class Throwable : System.Exception, Android.Runtime.IJavaObject
	{
		public Throwable () { }
		public Throwable (string message, Throwable cause = null) : base (message, cause) { Cause = cause; }
		public Throwable Cause { get; protected set; }
		public IntPtr Handle => IntPtr.Zero;
		public void Dispose () { }
	}

}

namespace Java.Lang.Reflect
{
	public class InvocationTargetException : Throwable
	{
		public InvocationTargetException (Throwable target) { Cause = target; }
	}
}

namespace Java.IO
{
	public class File : Java.Lang.Object
	{
		/// <summary>
		/// The path is made absolute and normalized at once, and Path returns that too, unlike
		/// Java, whose getPath keeps the pathname as it was given.
		/// </summary>
		public File (string path) { AbsolutePath = System.IO.Path.GetFullPath (path); }
		public string AbsolutePath { get; }
		public string Path => AbsolutePath;
		public bool Exists () => System.IO.File.Exists (AbsolutePath) || System.IO.Directory.Exists (AbsolutePath);
		public override string ToString () => AbsolutePath;
	}

	public sealed class FileDescriptor : Java.Lang.Object
	{
		internal FileDescriptor (string path) { Path = path; }
		internal string Path { get; }
	}

	public class FileInputStream : Java.Lang.Object
	{
		readonly System.IO.FileStream stream;
		public FileInputStream (File file)
		{
			stream = System.IO.File.OpenRead (file.AbsolutePath);
			FD = new FileDescriptor (file.AbsolutePath);
		}
		public FileDescriptor FD { get; }
		public void Close () => stream.Dispose ();
	}
}

namespace Java.Util
{
	public sealed class Locale : Java.Lang.Object
	{
		readonly CultureInfo culture;
		public Locale (string language)
		{
			var parts = (language ?? "").Replace ('_', '-').Split ('-');
			Language = parts [0].ToLowerInvariant ();
			Country = parts.Length > 1 ? parts [1].ToUpperInvariant () : "";
			try { culture = new CultureInfo (Country == "" ? Language : Language + "-" + Country); } catch (ArgumentException) { }
		}
		public static Locale Default { get; set; } = new Locale ("en");
		public string Language { get; }
		public string Country { get; }
		public string ISO3Language => Language == "" ? "" : culture != null ? culture.ThreeLetterISOLanguageName
			: throw new MissingResourceException ("Couldn't find 3-letter language code for " + Language);
		public string DisplayName => culture?.DisplayName ?? Language;
		/// <summary>
		/// Gives the English name only when inLocale's language is en, and otherwise the language's
		/// own name, unlike Java, which names it in inLocale's language.
		/// </summary>
		public string GetDisplayLanguage (Locale inLocale)
		{
			if (culture == null) return Language;
			var neutral = culture.IsNeutralCulture ? culture : culture.Parent;
			return inLocale?.Language == "en" ? neutral.EnglishName : neutral.NativeName;
		}
		public string GetDisplayCountry (Locale inLocale)
		{
			if (Country == "") return "";
			try { var r = new RegionInfo (Country); return inLocale?.Language == "en" ? r.EnglishName : r.NativeName; }
			catch (ArgumentException) { return Country; }
		}
		public override string ToString () => Country == "" ? Language : Language + "_" + Country;
	}

	public class MissingResourceException : Java.Lang.Throwable { public MissingResourceException (string message) : base (message) { } }
}

namespace Java.Util.Concurrency { public class TimeUnit : Java.Lang.Object { } }
