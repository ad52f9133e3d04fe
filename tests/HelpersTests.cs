/*
 * Tests the static properties store, the configuration float reader, the file-system helpers and
 * the extension methods. The Props subclass reaches setXmlFilePath, so each test points the shared
 * store at a file in its own GUID-named temp folder. Switching between files shows which values
 * reach disk and get reloaded. Because the store is static, the file set last stays in use after a
 * test ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using TaltaDex.extensions;
using TaltaDex.Helpers;
using Xunit;

public class HelpersTests
{
	class Props : SKProperties
	{
		public static void UseFile (string path) { setXmlFilePath (path); }
	}

	static string TempDir ()
	{
		var d = Path.Combine (Path.GetTempPath (), "helpers-" + Guid.NewGuid ().ToString ("N"));
		Directory.CreateDirectory (d);
		return d;
	}

	[Fact]
	public void PropertiesKeepSaveAndReloadValues ()
	{
		var dir = TempDir ();
		var file = Path.Combine (dir, "appProps.xml");
		Props.UseFile (file);
		// Each setter reports true when the value was taken; the file then exists, so the values
		// have been written.
		Assert.True (SKProperties.SetValue ("name", "shop", null, false));
		Assert.True (SKProperties.SetInt ("count", 12));
		Assert.True (SKProperties.SetDate ("when", new DateTime (2020, 5, 6, 7, 8, 9), null, true));
		Assert.True (File.Exists (file));

		Props.UseFile (Path.Combine (dir, "other.xml"));
		// A different file holds no "name"; switching back reloads the saved values from disk.
		Assert.Null (SKProperties.GetValue ("name"));
		Props.UseFile (file);
		Assert.Equal ("shop", SKProperties.GetValue ("name"));
		Assert.Equal (12, SKProperties.GetInt ("count"));
		// The date comes back to the second.
		Assert.Equal (new DateTime (2020, 5, 6, 7, 8, 9), SKProperties.GetDate ("when"));

		// a non-numeric value falls back to the default; a null value removes the key
		SKProperties.SetValue ("count", "x");
		Assert.Equal (3, SKProperties.GetInt ("count", 3));
		SKProperties.SetValue ("name", null);
		Assert.Equal ("none", SKProperties.GetValue ("name", "none"));
	}

	[Fact]
	public void PropertiesDropAnUnreadableFileAndMergeXml ()
	{
		var dir = TempDir ();
		var file = Path.Combine (dir, "appProps.xml");
		// A file that is not well-formed XML.
		File.WriteAllText (file, "<not xml");
		Props.UseFile (file);
		Assert.Null (SKProperties.GetValue ("a"));
		// Reading it gives no value and deletes the file.
		Assert.False (File.Exists (file));

		SKProperties.SetValue ("a", "old");
		var xml = "<DataSet><xs:schema id=\"appDataSet\" xmlns=\"\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\">" +
			"<xs:element name=\"appDataSet\" msdata:IsDataSet=\"true\"><xs:complexType><xs:choice minOccurs=\"0\" maxOccurs=\"unbounded\">" +
			"<xs:element name=\"appDataTable\"><xs:complexType><xs:sequence><xs:element name=\"key\" type=\"xs:string\" minOccurs=\"0\" />" +
			"<xs:element name=\"value\" type=\"xs:string\" minOccurs=\"0\" /><xs:element name=\"description\" type=\"xs:string\" minOccurs=\"0\" />" +
			"</xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType>" +
			"<xs:unique name=\"Constraint1\" msdata:PrimaryKey=\"true\"><xs:selector xpath=\".//appDataTable\" /><xs:field xpath=\"key\" /></xs:unique></xs:element></xs:schema>" +
			"<diffgr:diffgram xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\" xmlns:diffgr=\"urn:schemas-microsoft-com:xml-diffgram-v1\"><appDataSet>" +
			"<appDataTable><key>a</key><value>new</value><description /></appDataTable></appDataSet></diffgr:diffgram></DataSet>";
		// The DataSet XML, with its schema and diffgram, is merged: its row for key "a" replaces
		// the stored "old".
		Assert.True (SKProperties.addFromXmlStream (new MemoryStream (System.Text.Encoding.UTF8.GetBytes (xml))));
		Assert.Equal ("new", SKProperties.GetValue ("a"));
		// XML without that DataSet content is refused with false.
		Assert.False (SKProperties.addFromXmlStream (new MemoryStream (System.Text.Encoding.UTF8.GetBytes ("<x/>"))));

		// A stored file without the appDataTable table loads nothing: defaults, and no change is taken.
		var other = Path.Combine (dir, "other.xml");
		// The same XML with the table renamed.
		File.WriteAllText (other, xml.Replace ("appDataTable", "otherTable"));
		Props.UseFile (other);
		Assert.Equal ("d", SKProperties.GetValue ("a", "d"));
		// The store takes no change here, so SetValue returns false.
		Assert.False (SKProperties.SetValue ("a", "x"));
	}

	// Configuration numbers are written with a dot, whatever the device's language.
	[Fact]
	public void ConfigurationFloatsReadTheDotAsDecimalSeparator ()
	{
		Props.UseFile (Path.Combine (TempDir (), "appProps.xml"));
		SKProperties.SetValue ("padding", "1.5");
		var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
		try {
			// it-IT uses a comma as its decimal separator, so the expected 1.5f shows the reader
			// ignores the thread's culture.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo ("it-IT");
			Assert.Equal (1.5f, AppVociiOS.AppVociSingleton.setFloatFromConfiguration ("padding"));
		} finally {
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void PathAndFileHelpers ()
	{
		var dir = TempDir ();
		var sep = SKFSUtils.DirectorySeparatorString;
		var a = SKFSUtils.AppendPathComponent (dir, "a.txt");
		Assert.Equal (dir + sep + "a.txt", a);
		Assert.Equal ("a.txt", SKFSUtils.LastPathComponent (a));
		Assert.Equal (dir, SKFSUtils.DirectoryComponent (a));
		// The result is "txt", the last extension of x.y.txt; TrimStart accepts it with or without
		// a leading dot.
		Assert.Equal ("txt", SKFSUtils.FileExtension ("x.y.txt").TrimStart ('.'));
		Assert.True (SKFSUtils.IsAbsolutePath (a));
		Assert.False (SKFSUtils.FileExistsAtPath (a));

		File.WriteAllText (a, "hello");
		Assert.Equal (5, SKFSUtils.GetFileSizeForFileAtPath (a));
		var nested = SKFSUtils.AppendPathComponent (SKFSUtils.AppendPathComponent (dir, "x"), "b.txt");
		// Given a file path, this creates its parent folder x, so the copy can land at b.txt.
		Assert.True (SKFSUtils.CreateFordersAtPath (nested));
		Assert.True (SKFSUtils.CopyFile (a, nested));
		Assert.Equal ("hello", File.ReadAllText (nested));
		var moved = SKFSUtils.AppendPathComponent (dir, "c.txt");
		Assert.True (SKFSUtils.MoveFile (nested, moved));
		Assert.False (SKFSUtils.FileExistsAtPath (nested));
		// File names are sorted because listing order isn't fixed; the folder x is not among them.
		Assert.Equal (new[] { "a.txt", "c.txt" }, SKFSUtils.GetListOfAllFilesNameInPath (dir).Select (Path.GetFileName).OrderBy (n => n));
		// The image check ignores the extension's case.
		Assert.True (SKFSUtils.IsFileImage ("p.PNG") && !SKFSUtils.IsFileImage ("p.pdf") && SKFSUtils.IsFilePdf ("p.pdf"));
		Assert.True (SKFSUtils.DeleteFileAtPath (moved));
		// A recursive delete removes the folder together with its subfolder x.
		Assert.True (SKFSUtils.DeleteFolderAtPath (dir, true));
		Assert.False (Directory.Exists (dir));
	}

	[Fact]
	public void ExtensionRules ()
	{
		var items = new[] { "bb", "a", "ccc" };
		// Items are ordered by where their key appears in the key array: lengths 3, then 1. "bb",
		// length 2, has no place there and is dropped.
		Assert.Equal (new[] { "ccc", "a" }, items.SortBy (new[] { 3, 1, 7 }, s => s.Length));
		// The first item for each key is kept: "cc" is dropped because length 2 was already seen
		// with "bb".
		Assert.Equal (new[] { "bb", "a" }, new[] { "bb", "a", "cc" }.DistinctBy (s => s.Length));
		var list = new List<string> ();
		list.AddIfNotNull (null);
		list.AddIfNotNull ("x");
		Assert.Equal (new[] { "x" }, list);
		// The last part is shorter when the length doesn't divide evenly.
		Assert.Equal (new[] { "ab", "cd", "e" }, "abcde".SplitInParts (2));
		// ToList forces enumeration, so the error also surfaces if the split is lazy.
		Assert.Throws<ArgumentException> (() => "ab".SplitInParts (0).ToList ());
		Assert.Equal ("Shop", "shop".FirstCharToUpper ());
		Assert.Throws<ArgumentException> (() => "".FirstCharToUpper ());
		// An empty array, an empty string and null all count as empty; the number 0 does not.
		Assert.True (JToken.Parse ("[]").IsNullOrEmpty () && JToken.Parse ("\"\"").IsNullOrEmpty () && ((JToken) null).IsNullOrEmpty ());
		Assert.False (JToken.Parse ("0").IsNullOrEmpty ());
		// An array counts as an object here; a plain number does not.
		Assert.True (JToken.Parse ("[1]").IsObject () && !JToken.Parse ("1").IsObject ());
		// null compared with null gives false.
		Assert.True (5.CompareObjects (5) && !5.CompareObjects (6) && !((object) null).CompareObjects (null));
	}
}
