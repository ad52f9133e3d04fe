/*
 * Static Android utilities for parsing and inverting colors, decoding bitmaps with downsampling,
 * EXIF rotation and optional retries at coarser sampling, loading images into views, converting
 * between dip and pixels, resolving resource ids by file name, and reporting exceptions in an
 * alert dialog. bitmapFromStreamTemp goes through bitmapFromPath to reuse its rotation handling.
 * The decoders log exceptions and return null rather than throwing, and request a garbage
 * collection after an out-of-memory error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace SymeNia
{
	public class SKAndroidHelper
	{
		/// <summary>
		/// Accepts values with or without a leading '#'. A three-character value is repeated, so
		/// 'abc' becomes '#abcabc'. Any parse failure is logged and yields black.
		/// </summary>
		static public Color HexToColor(string hexColor)
		{
			try{
				if(hexColor.Length == 3) { hexColor = hexColor+hexColor;}
				if(hexColor.StartsWith("#")){
					return Color.ParseColor(hexColor);
				} else {
					return Color.ParseColor("#"+hexColor);
				}
			} catch(Exception ex){ TaltaDex.SKLog.log(ex);	}

			return Color.Black;
		}
		static public Color InvertedColor(Color color){
			long intColor = color.ToArgb ();
			// Keeps the alpha byte and subtracts each RGB channel from 0xFF; e.g. 0xFF336699
			// becomes 0xFFCC9966.
			long invert = (0xFFFFFF - (intColor & 0xFFFFFF)) | (intColor & 0xFF000000);
			return new Color((int)invert);
		}
		/// <summary>
		/// Copies the stream to a fixed cache file, overwritten on each call, then decodes it
		/// through bitmapFromPath so EXIF rotation is applied. Returns null for a null stream or on
		/// failure.
		/// </summary>
		static public Bitmap bitmapFromStreamTemp(Stream stream,int reduceRatio = 2,bool autoReduceRatio = false){
			if (stream != null) {
				try{
					string path = TaltaDex.Helpers.SKFSUtils.AppendPathComponent(TaltaDex.Helpers.SKCostants.CachePath,"tmpImage.tmp");
					using(FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write)){
						stream.CopyTo(fs);
					}
					return SKAndroidHelper.bitmapFromPath(path,reduceRatio,autoReduceRatio);
				} catch(Exception ex){
					TaltaDex.SKLog.log(ex);
					if(ex is OutOfMemoryException){System.GC.Collect ();}
				}
			}

			return null;
		}
		static public Bitmap bitmapFromStream(Stream stream,int reduceRatio = 2,bool autoReduceRatio = false){
			Bitmap bitmapScaled = null;

			if (stream != null) {
				try{
					BitmapFactory.Options loadOptions = new BitmapFactory.Options();

					loadOptions.InPurgeable = true;
					loadOptions.InInputShareable = true;

					// InSampleSize 2 decodes at half width and height, a quarter of the pixels;
					// values of 0 or below leave the option at its default.
					if (reduceRatio > 0) { 
						loadOptions.InSampleSize = reduceRatio;
					} 

					bitmapScaled = BitmapFactory.DecodeStream(stream,null, loadOptions);
				} catch(Exception ex){
					TaltaDex.SKLog.log(ex);
					if(ex is OutOfMemoryException){System.GC.Collect ();}
				}
			}

			// On failure a seekable stream is rewound and decoded again at double the sample size;
			// starting from 2 this tries 2, 4, ... up to 512, nine attempts at most. A
			// non-seekable stream gets one attempt.
			if (autoReduceRatio && bitmapScaled == null && stream != null && stream.CanSeek && reduceRatio < 512){
				stream.Seek(0, SeekOrigin.Begin);
				return bitmapFromStream(stream,reduceRatio*2,true);
			}

			return bitmapScaled;
		}
		static public Bitmap bitmapFromPath(string path,int reduceRatio = 2,bool autoReduceRatio = false){
			Bitmap bitmap = null;

			if (!String.IsNullOrWhiteSpace(path)) {
				Java.IO.FileInputStream fs = null;
				try{
				
					BitmapFactory.Options loadOptions = new BitmapFactory.Options();

					loadOptions.InPurgeable = true;
					loadOptions.InInputShareable = true;

					if (reduceRatio > 0) { 
						loadOptions.InSampleSize = reduceRatio;
					}

					Java.IO.File file = new Java.IO.File(path);
					fs = new Java.IO.FileInputStream (file);

					if (fs != null) {
						bitmap = BitmapFactory.DecodeFileDescriptor(fs.FD,null,loadOptions);

						if (bitmap != null) {
							Android.Media.Orientation orientation = (Android.Media.Orientation)(new ExifInterface(path)).GetAttributeInt(ExifInterface.TagOrientation,(int)Android.Media.Orientation.Normal);
							Matrix rotateMatrix = new Matrix ();
							bool flagRotate = false;

							switch (orientation) {
								case Android.Media.Orientation.Rotate90: 
									rotateMatrix.PostRotate(90);
									flagRotate = true;
									break;
								case Android.Media.Orientation.Rotate180: 
									rotateMatrix.PostRotate(180);
									flagRotate = true;
									break;
								case Android.Media.Orientation.Rotate270: 
									rotateMatrix.PostRotate(270);
									flagRotate = true;
									break;
								// Any other orientation, including the flipped ones, leaves the
								// bitmap as decoded.
								default:
									flagRotate = false;
									break;
							}
						
							if (flagRotate){
								// Creates a rotated copy; for 90 and 270 degrees its width and
								// height are swapped relative to the decoded image.
								bitmap = Bitmap.CreateBitmap (bitmap, 0, 0, bitmap.Width, bitmap.Height, rotateMatrix, true);
							}
						}
					}

				} catch(Exception ex){
					TaltaDex.SKLog.log(ex);
					if(ex is OutOfMemoryException){System.GC.Collect ();}
				} finally {
					if (fs != null) {
						try{ fs.Close (); } catch(Exception ex){ TaltaDex.SKLog.log (ex); }
					}
				}
			}


			// Same doubling retry as bitmapFromStream, reopening the file on each attempt.
			if (autoReduceRatio && bitmap == null && reduceRatio < 512){
				return bitmapFromPath(path,reduceRatio*2,true);
			}

			return bitmap;
		}
		/// <summary>
		/// Synchronous load without retries; returns true only when a bitmap was decoded and set.
		/// </summary>
		static public bool loadImageFromPath(ImageView iv,string path,int reduceRatio = 2){
			if (iv != null){
				Bitmap bitmap = SKAndroidHelper.bitmapFromPath (path, reduceRatio,false);
				if (bitmap != null) {
					iv.SetImageBitmap (bitmap);
					return true;
				}
			}

			return false;
		}
		/// <summary>
		/// Fire-and-forget load at a fixed sample size of 2, without EXIF rotation or retries. The
		/// image is set on the UI thread only if the weakly referenced activity is still alive.
		/// Errors are logged, since async void exposes nothing to the caller.
		/// </summary>
		static public async void loadImageFromPathAsync(ImageView iv,string path,WeakReference refActivity){
			if (iv != null && !String.IsNullOrWhiteSpace(path)) {
				Java.IO.FileInputStream fs = null;

				try{
					BitmapFactory.Options loadOptions = new BitmapFactory.Options();

					loadOptions.InPurgeable = true;
					loadOptions.InInputShareable = true;

					loadOptions.InSampleSize = 2;

					Java.IO.File file = new Java.IO.File(path);
					fs = new Java.IO.FileInputStream (file);

					if (fs != null) {
						var decodeTask = BitmapFactory.DecodeFileDescriptorAsync(fs.FD,null,loadOptions);
						await decodeTask ;

						var bitmap = decodeTask.Result;

						if(bitmap!=null){
							if (refActivity.IsAlive && refActivity.Target is Activity) {
								((Activity)refActivity.Target).RunOnUiThread (() => {
									iv.SetImageBitmap (bitmap);
								});
							}
						}
					}


				} catch(Exception ex){
					TaltaDex.SKLog.log(ex);
					if(ex is OutOfMemoryException){System.GC.Collect ();}
				} finally {
					if (fs != null) {
						try{ fs.Close (); } catch(Exception ex){ TaltaDex.SKLog.log (ex); }
					}
				}


			}
		}
		/// <summary>
		/// Only the exact strings 'T' and 'F' are recognized; anything else returns defaultValue.
		/// </summary>
		static public bool booleanFromResource(int id,bool defaultValue = false){
			var resource = Application.Context.Resources.GetString (id);
			if ("T".Equals(resource)){ return true;}
			if ("F".Equals(resource)){ return false;}
			
			return defaultValue;
		}
		static public int dipToPx(float dip)
		{
			// Truncates toward zero: at density 1.5, 3 dip is 4.5 px and returns 4.
			return (int)(TypedValue.ApplyDimension(ComplexUnitType.Dip, dip, Application.Context.Resources.DisplayMetrics));
		}
		/// <summary>
		/// Returns only the density scale factor, not the metrics object.
		/// </summary>
		static public float getDisplayMetrics()
		{
			return Application.Context.Resources.DisplayMetrics.Density;
		}
		static public Android.Graphics.Point getScreenSize(Activity activity){
			var size = new Point ();

			if (activity == null) {
				var wm = Application.Context.GetSystemService (Context.WindowService).JavaCast<IWindowManager> ();
				wm.DefaultDisplay.GetSize (size);

			} else {
				activity.WindowManager.DefaultDisplay.GetSize (size);
			}

			return size;
		}

		/// <summary>
		/// Strips directories and extension and lowercases the name, so 'img/Logo.png' looks up
		/// 'logo' of the given type. Returns 0 when context is null or no resource matches.
		/// </summary>
		static protected int getResourceIdForFile(string type,string filePath,Android.Content.Context context){
			string filename = TaltaDex.Helpers.SKFSUtils.LastPathComponent (filePath);

			filename = TaltaDex.Helpers.SKFSUtils.RemoveExtension(filename).ToLower ();

			int ret = 0;
			if (context != null) {
				ret = context.Resources.GetIdentifier (filename, type, TaltaDex.Helpers.SKCostants.PackageName);
			}
			return ret;
		}
		static public int getResourceIdForMipmap(string filePath,Android.Content.Context context){
			return getResourceIdForFile ("mipmap", filePath, context);
		}
		static public int getResourceIdForDrawable(string filePath,Android.Content.Context context){
			return getResourceIdForFile ("drawable", filePath, context);
		}

		/// <summary>
		/// Builds a message from the exception, unwrapping the cause of a Java
		/// InvocationTargetException. The message is shown in an alert, or logged when there is no
		/// context. Afterwards the shared progress HUD is hidden in every case.
		/// </summary>
		static public void manageException(Exception ex,Android.Content.Context context,bool isRecoverable = true){
			string message = "";
			if (ex != null) {
				if (ex is Java.Lang.Reflect.InvocationTargetException) {
					Java.Lang.Reflect.InvocationTargetException invocationException = (Java.Lang.Reflect.InvocationTargetException)ex ;
					message = "Si è verificato un errore.\r\n\r\nMessaggio:\r\n"+invocationException.Cause.Message
						+"\r\n\r\nPosizione errore:\r\n"+invocationException.Cause.TargetSite?.ToString()
						+ "\r\n\r\nInformazioni aggiuntive:\r\n"+ invocationException.Cause.StackTrace;

				}else {
					message = "Si è verificato un errore.\r\n\r\nMessaggio:\r\n"+ex.Message
						+"\r\n\r\nPosizione errore:\r\n"+ex.TargetSite?.ToString()
						+ "\r\n\r\nInformazioni aggiuntive:\r\n"+ ex.StackTrace;
				}
			}

			if (context != null) {
				Activity activity = null;
				if(context is Activity){
					activity = (Activity)context;
				}

				var alert = new Android.App.AlertDialog.Builder(context);
				alert.SetTitle("Attenzione");
				alert.SetMessage(message);
				// OK on a recoverable error backs out of the current activity, ignoring any
				// exception from that; otherwise it kills the app's own process.
				alert.SetNeutralButton("OK", (sender, e) =>{
					if(isRecoverable){
						if(activity!=null){
							try{
								activity.OnBackPressed();
							}catch(Exception){}
						}
					}else{
						Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
					}
				});

				// An activity context shows the dialog on its UI thread.
				if(activity!=null){
					activity.RunOnUiThread (()=>{
						alert.Show ();
					});
				}else{
					alert.Show ();
				}
			}else {
				TaltaDex.SKLog.error(message);
			}

			TaltaDex.UI.SKProgressHud.SharedInstance.Hide (false);
		}


		static public int pxToDip(float pixelValue)
		{
			// Inverse of dipToPx, also truncating: 45 px at density 1.5 gives 30.
			var dip = (int)((pixelValue) / Application.Context.Resources.DisplayMetrics.Density);
			return dip;
		}
		static public bool isPhone(Context context){
			var metrics = context.Resources.DisplayMetrics;
			// Physical size in inches from pixel counts and dpi; e.g. 1080x1920 at 420 dpi is
			// about 2.57 by 4.57, a 5.24 inch diagonal, so it counts as a phone.
			float widthInInches = (float)metrics.WidthPixels / metrics.Xdpi;
			float heightInInches = (float)metrics.HeightPixels / metrics.Ydpi;
			double screenDiagonal = Math.Sqrt(Math.Pow(widthInInches, 2) + Math.Pow(heightInInches, 2));

			return screenDiagonal < 6;
		}
	}
	public static class SKExceptionExtension {
		/// <summary>
		/// Lets callers write ex.manageException(context) instead of calling the helper.
		/// </summary>
		public static void manageException(this Exception ex,Android.Content.Context context,bool isRecoverable = true){ SKAndroidHelper.manageException(ex,context,isRecoverable); }
	}
}
