/*
 * Keeps a table of string keys, values and descriptions in memory and stores it as a serialized
 * DataSet in an XML file under the documents or application support folder. The first read or
 * write calls initDataTable. That method resolves the file path (unless setXmlFilePath already
 * chose one), then either loads the file or builds an empty keyed table, and caches both as static
 * state. The date and integer helpers convert to and from strings and go through GetValue and
 * SetValue. Changes stay in memory until SaveChanges writes the whole DataSet back, or until a
 * setter is called with save set. Extra XML can be merged in from a stream or a file.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace TaltaDex.Helpers
{
	public class SKProperties
	{
		/// <summary>
		/// These hold the loaded or newly built set and its appDataTable table. initDataTable skips
		/// loading only when both are non-null.
		/// </summary>
		private static DataSet dataSet = null;
		private static DataTable dataTable = null;
		private static String filePath = null;

		

        /// <summary>
        /// One serializer is shared by loading and saving. The load in initDataTable and the write
        /// in SaveChanges both lock on it, so those two never run at the same time.
        /// </summary>
        private static XmlSerializer ser = new XmlSerializer(typeof(DataSet));


	    /// <summary>
	    /// Set this before the first access. Once filePath is set, autoInitFilePath is not called
	    /// again, so a later change does not move the file.
	    /// </summary>
	    public static Boolean UseAlternateFolder { get; set; } = false;

		/// <summary>
		/// The same path is a no-op. A different path drops the cached table, and initDataTable
		/// then reloads both dataSet and dataTable from the new file, because it requires both to
		/// be non-null.
		/// </summary>
		protected static void setXmlFilePath(String xmlPath)
		{
			if ((filePath == null) || (!filePath.Equals(xmlPath)))
			{
				filePath = xmlPath;
				dataTable = null; // invalidate current table
			}
		}

		protected static void autoInitFilePath()
		{
		    setXmlFilePath(SKFSUtils.AppendPathComponent(UseAlternateFolder ? SKCostants.ApplicationSupportPath : SKCostants.DocumentsPath, "appProps.xml"));
		}

		/// <summary>
		/// DTD processing is prohibited and no resolver is set. A document with a DOCTYPE is
		/// rejected with an XmlException, and no external entity is fetched.
		/// </summary>
		private static XmlReader safeXmlReader(TextReader reader)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Prohibit;
			settings.XmlResolver = null;
			return XmlReader.Create(reader, settings);
		}

		/// <summary>
		/// Deserializes the reader as a DataSet and merges its appDataTable into the current table.
		/// Rows are matched on the key primary key, so incoming keys overwrite existing values.
		/// Disposing the reader also closes the caller's stream, and exceptions propagate to the
		/// public callers.
		/// </summary>
		protected static Boolean addFromXmlStreamReader(TextReader reader)
		{
			if (reader != null)
			using (reader)
			{
				DataTable pTable = ((DataSet)ser.Deserialize(safeXmlReader(reader))).Tables["appDataTable"];
				dataTable.Merge(pTable);
				reader.Close();
				return true;
			}
			return false;

		}
		/// <summary>
		/// Returns false on a null stream, when the table can't be initialized, or when reading or
		/// merging throws. Merged rows are not written to disk until SaveChanges.
		/// </summary>
		public static Boolean addFromXmlStream(System.IO.Stream stream)
		{
			if ((stream == null) || !(initDataTable()))
				return false;

            try
            {
                SKLog.debug("[SKProperties] Adding xml from stream");
                TextReader reader = new StreamReader(stream);
                return addFromXmlStreamReader(reader);
            }
            catch (Exception)
            {

            }
			return false;
		}

		/// <summary>
		/// A path that doesn't exist returns false and loads nothing.
		/// </summary>
		public static Boolean addFromXmlFilePath(String xmlPath)
		{
			if ((xmlPath == null) || !(initDataTable()))
				return false;

			try
			{
                SKLog.debug("[SKProperties] Adding xml from file: " + xmlPath);
                if (SKFSUtils.FileExistsAtPath(xmlPath))
                {
					
						TextReader reader = new StreamReader(xmlPath);
						return addFromXmlStreamReader(reader);
                }
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}

		/// <summary>
		/// Every accessor uses this load-once step. It returns true at once when both cached
		/// objects exist. Otherwise it resolves the path, then deserializes the file or builds an
		/// empty table.
		/// </summary>
		private static Boolean initDataTable()
		{
			if ((dataSet != null) && (dataTable != null))
				return true;

			if (filePath == null)
			{
				autoInitFilePath();
				if (filePath == null)
					return false;
			}

		    try
		    {
                lock (ser)
		        {
		            if (SKFSUtils.FileExistsAtPath(filePath))
		            {

                            TextReader reader= new StreamReader(filePath);
		                using (reader)
		                {
		                    dataSet = (DataSet)ser.Deserialize(safeXmlReader(reader));
		                    dataTable = dataSet.Tables["appDataTable"];
		                    reader.Close();
		                }
		            }
		            else
		            {
		                // The new table has the columns key, value and description in that order,
		                // with key unique and set as the primary key. GetValue and SetValue rely
		                // on these positions (row[0], row[1], row[2]) and on Rows.Find by key.
		                dataSet = new DataSet("appDataSet");
		                dataTable = new DataTable("appDataTable");
		                DataColumn keyColumn = new DataColumn("key", typeof (string));
		                keyColumn.Unique = true;
		                DataColumn valueColumn = new DataColumn("value", typeof (string));
		                DataColumn descriptionColumn = new DataColumn("description", typeof (string));
		                dataTable.Columns.Add(keyColumn);
		                dataTable.Columns.Add(valueColumn);
		                dataTable.Columns.Add(descriptionColumn);
		                DataColumn[] keys = new DataColumn[1];
		                keys[0] = dataTable.Columns["key"];
		                dataTable.PrimaryKey = keys;
		                dataSet.Tables.Add(dataTable);
		            }
		        }
		    }
		    catch (Exception ex)
		    {
                // An unreadable or malformed settings file (XmlSerializer wraps the XmlException) is deleted so the next call starts
                // fresh; other errors keep the file.
                if (ex is DataException)
                    SKFSUtils.DeleteFileAtPath(filePath);
                if (ex is XmlException || ex.InnerException is XmlException)
                    SKFSUtils.DeleteFileAtPath(filePath);
                return false;
            }

		    // A file without an appDataTable table leaves dataTable null: nothing is loaded.
		    return dataTable != null;
		}

		/// <summary>
		/// Looks the row up by the key primary key and returns null when no row has that key.
		/// </summary>
		private static DataRow GetRow(String key)
		{
			return dataTable.Rows.Find(key);
		}

        /// <summary>
        /// Returns defaultValue when the store can't be loaded or the key is missing. A stored
        /// empty string is returned as it is.
        /// </summary>
        public static String GetValue(String key, String defaultValue = null)
		{
		    if (!(initDataTable()))
				return defaultValue;

			DataRow row = GetRow(key);
			if (row != null)
				return (String)row[1];

			return defaultValue;
		}

        /// <summary>
        /// Inserts or updates the row for key. A null value deletes an existing row, and does
        /// nothing when the key is absent; a null description is stored as an empty string.
        /// Example: SetValue("a", "1") followed by SetValue("a", null) leaves no row for "a". With
        /// save set, the result is the result of SaveChanges.
        /// </summary>
        public static Boolean SetValue(String key, String value, String description = null, Boolean save = false)
		{
		    if ((key == null) || !(initDataTable()))
		        return false;

		    try
		    {
		        DataRow row = GetRow(key);
		        Boolean add = false;
		        if (row == null)
		        {
		            //insert;
		            row = dataTable.NewRow();
		            add = true;
		        }

		        if (value != null)
		        {
		            row[0] = key;
		            row[1] = value;
		            if (description == null)
		                description = "";

		            row[2] = description;
		            if (add)
		                dataTable.Rows.Add(row);
		        }
		        else if (!add)
		            dataTable.Rows.Remove(row);

		        if (save)
		            return SaveChanges();
		    }
		    catch (Exception e)
		    {
		        SKLog.error ("[SKProperties] SetStoredValue error: " + e);
		        return false;
		    }

		    return true;
		}

		/// <summary>
		/// Dates are stored in the fixed format yyyy-MM-dd HH:mm:ss, so a value written by SetDate
		/// reads back to the second, with fractions of a second dropped. A stored string in any
		/// other format makes ParseExact throw a FormatException to the caller.
		/// </summary>
		public static DateTime? GetDate(String key)
		{
		   

		    if (!(initDataTable()))
		        return null;

			String s = GetValue(key);
			if (s != null)
			{
				return DateTime.ParseExact(s, "yyyy-MM-dd HH:mm:ss", null);
			}

		    return null;
		}

		/// <summary>
		/// A null value passes null to SetValue, which removes the key.
		/// </summary>
		public static Boolean SetDate(String key, DateTime? value,  String description = null, Boolean save = false)
		{

			String strDate = null;
			if (value != null)
				strDate = ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss");

		    return SetValue(key, strDate, description, save);
		}

		/// Get an integer from data store with default value fall back
		/// 
		/// @param key Integer ID
		/// @param defaultValue Default value if key not exists
		/// @return Integer value or default value if key not exists
		public static int GetInt(String key, int defaultValue = 0)
		{
		    if (!(initDataTable()))
		        return defaultValue;

		    // Text that isn't a number, or is out of range, makes Convert.ToInt32 throw. That
		    // exception is swallowed, so for example "12a" returns defaultValue.
		    try
		    {
		        String r = GetValue(key);
		        if (r != null)
		            return Convert.ToInt32(r);
		    }
		    catch (Exception)
		    {
		    }
			
		    return defaultValue;
		}

		/// Set an integer for a key in the data store, optionally saving
		/// the data store.
		/// 
		/// @param value Integer value to save
		/// @param key Integer ID
		/// @param save Save the data store after the change
		public static Boolean SetInt(String key, int value, String description = null, Boolean save = false)
		{
			String strVal = value.ToString();
			return SetValue(key, strVal, description, save);
		}

		/// <summary>
		/// Writes the whole DataSet over filePath while holding the serializer lock. Failures are
		/// logged and return false. Changes made with save set to false reach the file only through
		/// this call.
		/// </summary>
		public static Boolean SaveChanges()
		{
		    try
		    {
		        lock (ser)
		        {
		            using (TextWriter writer = new StreamWriter(filePath))
		            {
		                ser.Serialize(writer, dataSet);
		                writer.Close();
		            }
		        }
		    }
		    catch (Exception e)
		    {
		        SKLog.error("[SKProperties] Serialize error: " + e);
		        return false;
		    }

		    return true;
		}

	}
}
