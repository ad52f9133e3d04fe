using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.OS;
using TaltaDex;
using Android.Graphics;
using AppVociiOS;

namespace GaldaLio
{

	public class MyWebViewClient : WebViewClient
	{
		public Activity context;

		private SKLocalization loc = SKLocalization.Instance;

		public MyWebViewClient(Activity context)
		{
			this.context = context;
		}

		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			Intent i = new Intent (Intent.ActionView);

			string urlProtocol = "";

			if (url.StartsWith("http://") || url.StartsWith("https://") || url.StartsWith("mailto:") || url.StartsWith("tel:"))
			{
				urlProtocol = url;
			}
			else
			{
				urlProtocol = "http://" + url;
			}

			i.SetData(Android.Net.Uri.Parse(urlProtocol));
			try{
				context.StartActivity (i);
			}catch(Exception ex){
				Toast.MakeText (context, loc.localizedString ("toast_no_browser_intent"), ToastLength.Short).Show ();
			}
			// Returning true means the WebView never loads the link itself.
			return true;
		}


		/// <summary>
		/// The remaining overrides only call the base implementation.
		/// </summary>
		public override void OnPageStarted(WebView view, string url, Bitmap favicon)
		{
			base.OnPageStarted(view, url, favicon);
		}

		public override void OnPageFinished(WebView view, string url)
		{
			base.OnPageFinished(view, url);
		}

		public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
		{
			base.OnReceivedError(view, errorCode, description, failingUrl);
		}
	}
}
