// Stand-in for Koush's UrlImageViewHelper: sets the placeholder, downloads the URL for real with HttpWebRequest
// (Mono follows the http_proxy setting), decodes it with BitmapFactory and sets it on the UI thread, then calls the
// callback; a failed download (or no network) keeps the placeholder. An image view asked for another URL meanwhile is left alone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace Koush
{
	public interface IUrlImageViewCallback : IJavaObject
	{
		void OnLoaded (ImageView imageView, Bitmap loadedBitmap, string url, bool loadedFromCache);
	}

	public class UrlImageViewHelper : Java.Lang.Object
	{
		static readonly Dictionary<ImageView, string> pending = new Dictionary<ImageView, string> ();

		public static void SetUrlDrawable (ImageView imageView, string url, Drawable defaultDrawable)
		{
			imageView.SetImageDrawable (defaultDrawable);
			Load (imageView, url, null);
		}

		public static void SetUrlDrawable (ImageView imageView, string url, int defaultResource) => SetUrlDrawable (imageView, url, defaultResource, null);

		public static void SetUrlDrawable (ImageView imageView, string url, int defaultResource, IUrlImageViewCallback callback)
		{
			imageView.SetImageResource (defaultResource);
			Load (imageView, url, callback);
		}

		static void Load (ImageView view, string url, IUrlImageViewCallback callback)
		{
			lock (pending)
				pending [view] = url;
			if (string.IsNullOrEmpty (url))
				return;
			Android.Host.AppHost.Track (Task.Run (() => {
				Bitmap bmp = null;
				if (!Android.Host.AppHost.NetworkOn)
					return;
				try {
					using (var resp = WebRequest.Create (url).GetResponse ())
					using (var s = resp.GetResponseStream ())
						bmp = BitmapFactory.DecodeStream (s, null, null);
				} catch (Exception ex) when (ex is WebException || ex is IOException || ex is UriFormatException || ex is NotSupportedException) {
				}
				if (bmp == null)
					return;
				bmp.Name = url;
				view.Post (() => {
					lock (pending) {
						if (!pending.TryGetValue (view, out var want) || want != url)
							return;
						pending.Remove (view);
					}
					view.SetImageBitmap (bmp);
					callback?.OnLoaded (view, bmp, url, false);
				});
			}));
		}
	}
}
