/*
 * Receives a WebView's page start, page finish and load-error events, each with the view and the
 * URL.
 */
using Android.Webkit;

namespace SymeNia
{
	public interface SKWebViewClientListener {
		void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon);
		void OnPageFinished(WebView view, string url);
		void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl);
	}
}
