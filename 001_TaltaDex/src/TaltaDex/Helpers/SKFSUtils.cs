using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;

#if __IOS__
using Foundation;
#endif

namespace TaltaDex.Helpers
{
	public class SKFSUtils
	{
		protected static string[] imageExtensions = {".PNG", ".JPG", ".JPEG", ".BMP", ".GIF"};
		protected static string[] audioExtensions = { ".WAV", ".MID", ".MIDI", ".WMA", ".MP3", ".OGG", ".RMA" };
		protected static string[] videoExtensions = {".WEBM", ".AVI", ".MP4", ".DIVX", ".WMV"};
		protected static string[] textExtensions =  {".TXT", ".INFO", ".README"};
		protected static string[] xmlExtensions =  {".XML", ".AXML"};


		public static char DirectorySeparatorChar
		{
			get
			{
				return System.IO.Path.DirectorySeparatorChar;
			}
		}
		
		public static string DirectorySeparatorString
		{
			get
			{
				return DirectorySeparatorChar.ToString();
			}
		}


		public SKFSUtils()
		{

		}

		// ABSOLUTE PATH MANIPULATION
		public static String AppendPathComponent(String path, String component)
		{
			SKLog.debug("[SKFSUtils] AppendComponent: " + component + " to path: " + path);
			if ((path != null) && (component != null))
			{
				if (!path.EndsWith(DirectorySeparatorString, StringComparison.InvariantCulture))
					return path + DirectorySeparatorString + component;
				else
					return path + component;
				
			}
			else
				return "";
		}

		public static String DirectoryComponent(String filePath)
		{
			
			if (filePath != null)
			{
				
				int pos = filePath.LastIndexOf(DirectorySeparatorString, StringComparison.InvariantCulture);
				if (pos > 0)
					return filePath.Substring(0, pos);
			}

			return filePath;
		}

		public static String LastPathComponent(String path)
		{
			if (path != null)
			{
				// If ends with '/' remove last '/'
				if (path.EndsWith(DirectorySeparatorString, StringComparison.InvariantCulture))
					path = path.Substring(0, path.Length - 1);

				int pos = path.LastIndexOf(DirectorySeparatorString, StringComparison.InvariantCulture);
				pos++;
				return path.Substring(pos, path.Length - pos);
			}
			else
				return "";
		}
		public static String FileExtension(String filename)
		{
			return Path.GetExtension(filename);
		}

		public static String RemoveExtension(String filename)
		{
			return Path.GetFileNameWithoutExtension(filename);
		}

		public static String NormalizePath(String path)
		{
			if (!string.IsNullOrEmpty(path))
				switch (DirectorySeparatorChar)
				{
					case '/':
						return path.Replace('\\', DirectorySeparatorChar);
					case '\\':
						return path.Replace('/', DirectorySeparatorChar);
				}
			

            return path;
		}



		public static Boolean IsAbsolutePath(String path)
		{
			return (!string.IsNullOrEmpty(path) && Path.IsPathRooted(path));

		}


		public static Boolean FileExistsAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);
                bool exists = File.Exists(path);
                SKLog.debug("[SKFSUtils] File " + (exists ? "" : "NOT ") + "EXISTS at path: " + path);
                return exists;
			}

			return false;
		}

		public static Boolean DeleteFileAtPath(String path)
		{
			path = NormalizePath(path);
			SKLog.debug("[SKFSUtils] Deleting File At Path: " + path);

			if (path != null)
			{
				try
				{
					File.Delete(path);
					return true;
				}
				catch (Exception)
				{

				}

			}

			return false;
		}

		public static Boolean DeleteFolderAtPath(String path, Boolean recursive)
		{
			path = NormalizePath(path);
			SKLog.debug("[SKFSUtils] Deleting Folder At Path: " + path);

			if (path != null)
			{
				try
				{
					System.IO.Directory.Delete(path, recursive);
					return true;
				}
				catch (Exception)
				{

				}

			}

			return false;
		}

        //Last component is treated as filename if lastComponentIsDirectory == false
		public static Boolean CreateFordersAtPath(String path, Boolean lastComponentIsDirectory = false)
		{
			path = NormalizePath(path);
			SKLog.debug("[SKFSUtils] Creating Folders At Path: " + path);

			if (path != null)
			{
				if (lastComponentIsDirectory)
                {
					if (!path.EndsWith(DirectorySeparatorChar.ToString()))
                        path += DirectorySeparatorChar.ToString();
                }
                    
                path = Path.GetDirectoryName(path);

				return System.IO.Directory.CreateDirectory(path).Exists;
			}

			return false;
		}

		/*
		 * Uses File.GetLastWriteTime to get last modify time. NOTE: May crash.
		 */
		public static DateTime GetLastModifyTimeForFileAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);
				return File.GetLastWriteTime(path);
			}

			return new DateTime(0);
		}

		public static DateTime? GetNullableLastModifyTimeForFileAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);
				return File.GetLastWriteTime(path);
			}

			return null;
		}

		/*
		 * Uses File.GetCreationTime to get creation time. Note: May crash.
		 */
		public static DateTime GetCreationTimeForFileAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);
				return File.GetCreationTime(path);
			}

			return new DateTime(0);
		}

		public static DateTime GetLastAccessTimeForFileAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);
				return File.GetLastAccessTime(path);
			}

			return new DateTime(0);
		}

		/*
		 * Uses FileInfo to get the size of a file at path specified.
		 */

		public static long GetFileSizeForFileAtPath(String path)
		{
			if (path != null)
			{
				path = NormalizePath(path);

				try
				{
					FileInfo fileInfo = new FileInfo(path);
					if (fileInfo != null) return fileInfo.Length;
				}
				catch (Exception e)
				{
					SKLog.log(e);
				}

			}

			return 0L;
		}

		public static Boolean MoveFile(String sourcePath, String destinationPath, Boolean overwrite = true)
		{
			sourcePath = NormalizePath(sourcePath);
			destinationPath = NormalizePath(destinationPath);
			SKLog.debug("[SKFSUtils] MoveFile FROM " + sourcePath + " TO " + destinationPath);

			if ((!string.IsNullOrEmpty(sourcePath)) && (!string.IsNullOrEmpty(destinationPath)))
			{
				try
				{
					if (overwrite)
						DeleteFileAtPath(destinationPath);
					File.Move(sourcePath, destinationPath);
				}
				catch (Exception e)
				{
					SKLog.log(e);
					return false;
				}

				return true;
			}

			return false;
		}

		public static Boolean CopyFile(String sourcePath, String destinationPath, Boolean overwrite = true)
		{
			sourcePath = NormalizePath(sourcePath);
			destinationPath = NormalizePath(destinationPath);
			SKLog.debug("[SKFSUtils] CopyFile FROM " + sourcePath + " TO " + destinationPath);

			if ((!string.IsNullOrEmpty(sourcePath)) && (!string.IsNullOrEmpty(destinationPath)))
			{
				try
				{
					if (overwrite)
						DeleteFileAtPath(destinationPath);
					File.Copy(sourcePath, destinationPath);
				}
				catch (Exception e)
				{
					SKLog.log(e);
					return false;
				}

				return true;
			}

			return false;
		}

		public static Boolean CopyFileFromResource(String resourcePath, String destinationPath, Boolean overwrite = true)
	    {
	        resourcePath = NormalizePath(resourcePath);
	        destinationPath = NormalizePath(destinationPath);
	        SKLog.debug("[SKFSUtils] CopyFile FROM resource " + resourcePath + " TO " + destinationPath);
	        try
	        {
	            using (var reader = OpenBinaryStreamFromResource(resourcePath))
	            {
				    if (FileExistsAtPath(destinationPath))
					{
						if (overwrite)
							DeleteFileAtPath(destinationPath);
						else
							return false;
					}

		            using (BinaryWriter file = new BinaryWriter(new FileStream(destinationPath, FileMode.Create)))
		            {
		                byte[] bytes = new byte[1024];
		                int read = 0;
		                while ((read = reader.Read(bytes, 0, bytes.Length)) > 0)
		                {
		                    file.Write(bytes, 0, read);
		                }
		            }
		            return true;
	            }
	        }
	        catch (Exception e)
	        {
	            SKLog.log(e);
	        }
			return false;
		}

		public static Boolean IsFileImage(String path)
		{
			return -1 != Array.IndexOf(imageExtensions, Path.GetExtension(path).ToUpperInvariant());
		}

		public static Boolean IsFileAudio(String path)
		{
			return -1 != Array.IndexOf(audioExtensions, Path.GetExtension(path).ToUpperInvariant());

		}

		public static Boolean IsFileVideo(String path)
		{
			return -1 != Array.IndexOf(videoExtensions, Path.GetExtension(path).ToUpperInvariant());

		}

		public static Boolean IsFilePdf(String path)
		{
			return ".PDF".CompareTo(Path.GetExtension(path).ToUpperInvariant()) == 0;
		}

       	public static Boolean IsFileTxt(String path)
		{
			return -1 != Array.IndexOf(textExtensions, Path.GetExtension(path).ToUpperInvariant());
		}

		public static Boolean IsFileXml(String path)
		{
			return -1 != Array.IndexOf(xmlExtensions, Path.GetExtension(path).ToUpperInvariant());
		}

      	// MARK: - From Resource Utility

		public static System.IO.StreamReader OpenStreamFromResource(String resourcePath)
		{
			resourcePath = NormalizePath(resourcePath);
			
			return new System.IO.StreamReader(Android.App.Application.Context.Assets.Open(resourcePath));
		}

		public static System.IO.BinaryReader OpenBinaryStreamFromResource(String resourcePath)
		{
			resourcePath = NormalizePath(resourcePath);

			return new System.IO.BinaryReader(Android.App.Application.Context.Assets.Open(resourcePath));

		}




		// MARK: - Alternative FileSystem functions, return content of a file or path
		// Useful for platform with no easy file system manipulation.

		public static String[] GetAllFilesNameInPath(String path, String searchPattern = null)
		{
			path = NormalizePath(path);
			if (!string.IsNullOrEmpty(searchPattern))
				return Directory.GetFiles(path, searchPattern);
			else
				return Directory.GetFiles(path);
		}


		public static List<String> GetListOfAllFilesNameInPath(String path, String searchPattern = null)
		{
			try 
			{
				return GetAllFilesNameInPath(path, searchPattern).ToList();	
			}
			catch (Exception)
			{
				return new List<String>();
			}
		}


		// MARK: - File system util
		public static Boolean CopyFileFromAssemblyResource(string resourcePath, string destinationPath,
                                                 Boolean overwrite = true, Assembly assembly = null, Boolean isResourceFullName = false)
		{

			destinationPath = NormalizePath(destinationPath);
			resourcePath = resourcePath.Replace('/', '.');
			SKLog.debug("[SKFSUtils] CopyFile FROM  Assembly resource " + resourcePath + " TO " + destinationPath);


			if (assembly == null)
				assembly = Assembly.GetExecutingAssembly();
			
			try
			{
			    var resource = isResourceFullName ? resourcePath : assembly.GetName().Name + ".Resources." + resourcePath;

				using (var stream = assembly.GetManifestResourceStream(resource))
				{
					if (stream == null)
						return false;
					if (FileExistsAtPath(destinationPath))
					{
						if (overwrite)
							DeleteFileAtPath(destinationPath);
						else
							return false;
					}

					using (BinaryWriter file = new BinaryWriter(new FileStream(destinationPath, FileMode.Create)))
					{
						byte[] bytes = new byte[1024]; //1KB buffer
						int read = 0;
						while ((read = stream.Read(bytes, 0, bytes.Length)) > 0)
						{
							file.Write(bytes, 0, read);
						}
					}
					return true;
				}
			}
			catch (Exception e)
			{
				SKLog.log(e);
			}
			return false;
		}



	}
}
