/*
 * WebView client that forwards page start, finish and error events to a weakly held listener. A
 * listener implementing SKWebViewClientDelegate also decides URL overrides and handles SSL errors.
 * Override decisions are remembered for the last URL until the next page start or error.
 */
using System;
using Android.Webkit;
using Android.Net.Http;

namespace SymeNia
{
	public class SKWebViewClient : WebViewClient
	{
		protected string lastUrlCalled;
		protected bool lastShouldOverride;
		protected WeakReference _ActionDelegate;

		public SKWebViewClient(SKWebViewClientListener ActionDelegate):base(){
			this.ActionDelegate = ActionDelegate;
		}
		public SKWebViewClientListener ActionDelegate {
			get {  return (SKWebViewClientListener)TaltaDex.SKUtils.getWeakObject(_ActionDelegate); }
			set {  TaltaDex.SKUtils.setWeakObject(ref _ActionDelegate,value); }
		}

		public override bool ShouldOverrideUrlLoading(WebView view, string url)
		{
			
			// A repeat request for the same URL returns the remembered decision without consulting
			// the delegate again.
			if (url.Equals (lastUrlCalled)) {
				return lastShouldOverride;
			}

			lastUrlCalled = url;

			if (ActionDelegate != null && ActionDelegate is SKWebViewClientDelegate) {
				lastShouldOverride = ((SKWebViewClientDelegate)ActionDelegate).ShouldOverrideUrlLoading (view,url);
				return lastShouldOverride;
			}

			// Without a deciding delegate the URL is loaded in this same view and reported as
			// handled.
			view.LoadUrl (url);
			lastShouldOverride = true;
			return lastShouldOverride;
		} 
		public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
		{
			lastUrlCalled = null;

			base.OnPageStarted (view, url, favicon);
			if (ActionDelegate != null) {
				ActionDelegate.OnPageStarted (view, url, favicon);
			}
		}
		public override void OnPageFinished(WebView view, string url)
		{
			
			base.OnPageFinished (view, url);
			if (ActionDelegate != null) {
				ActionDelegate.OnPageFinished (view, url);
			}
		}

		public override void OnReceivedSslError (WebView view, SslErrorHandler handler, SslError error)
		{
			// The base implementation is not called; the error goes only to a delegate of that
			// type.
			if (ActionDelegate != null && ActionDelegate is SKWebViewClientDelegate) {
				((SKWebViewClientDelegate)ActionDelegate).OnReceivedSslError(view,handler,error);
			}
		}

		public override void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl)
		{
			lastUrlCalled = null;

			base.OnReceivedError (view, errorCode, description, failingUrl);
			if (ActionDelegate != null) {
				ActionDelegate.OnReceivedError (view, errorCode, description, failingUrl);
			}
		}
	}
}
