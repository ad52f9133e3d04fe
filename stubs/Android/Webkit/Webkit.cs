// Stand-in for Mono.Android's Android.Webkit: the WebView keeps the data or URL it was given and tells its WebViewClient
// (on the UI thread, after the call) that the page started and finished; following a link (Host.ViewDump.FollowLink)
// asks ShouldOverrideUrlLoading first.
using System;
using Android.Content;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
	public enum ClientError { Unknown = -1 }

	public class GeolocationPermissions : Java.Lang.Object
	{
		public interface ICallback : Android.Runtime.IJavaObject
		{
			void Invoke (string origin, bool allow, bool retain);
		}
	}

	public class SslErrorHandler : Handler { }

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnGeolocationPermissionsShowPrompt (string origin, GeolocationPermissions.ICallback callback) { }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnPageStarted (WebView view, string url, Bitmap favicon) { }
		public virtual void OnPageFinished (WebView view, string url) { }
		public virtual void OnReceivedError (WebView view, ClientError errorCode, string description, string failingUrl) { }
		public virtual void OnReceivedSslError (WebView view, SslErrorHandler handler, SslError error) { }
		public virtual bool ShouldOverrideUrlLoading (WebView view, string url) => false;
	}

	public abstract class WebSettings : Java.Lang.Object
	{
		public static string GetDefaultUserAgent (Context context) =>
			"Mozilla/5.0 (Linux; Android 6.0; Android SDK built for x86 Build/MASTER; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/44.0.2403.119 Mobile Safari/537.36";
	}

	public class WebView : AbsoluteLayout
	{
		public WebView (Context context) : base (context) { }
		public WebView (Context context, IAttributeSet attrs) : base (context, attrs) { }

		WebViewClient client;
		internal string Data, Url;
		public void SetWebViewClient (WebViewClient client) { this.client = client; }
		public void ClearView () { Data = null; }

		// As on Android, the data (not base64) is read as a data: URL: %xx escapes are decoded and a '#' ends it.
		public void LoadData (string data, string mimeType, string encoding)
		{
			Data = Uri.UnescapeDataString (data.Split ('#') [0]);
			Url = "about:blank";
			Loaded ();
		}

		public void LoadDataWithBaseURL (string baseUrl, string data, string mimeType, string encoding, string historyUrl)
		{
			Data = data;
			Url = baseUrl ?? "about:blank";
			Loaded ();
		}

		public void LoadUrl (string url)
		{
			Url = url;
			Data = null;
			Loaded ();
		}

		// The client hears of the page later on the UI thread, as from a real load.
		void Loaded ()
		{
			string url = Url;
			Post (() => {
				client?.OnPageStarted (this, url, null);
				client?.OnPageFinished (this, url);
			});
		}

		// A tap on a link: the client may take it, otherwise the view loads the URL.
		internal void Follow (string url)
		{
			if (client != null && client.ShouldOverrideUrlLoading (this, url)) return;
			LoadUrl (url);
		}
	}
}
