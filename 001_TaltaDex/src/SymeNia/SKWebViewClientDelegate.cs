using Android.Net.Http;
using Android.Webkit;

namespace SymeNia
{
	/// <summary>
	/// A listener that also decides URL loading and SSL errors.
	/// </summary>
	public interface SKWebViewClientDelegate : SKWebViewClientListener {
		bool ShouldOverrideUrlLoading(WebView view, string url);
		void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error);
	}
}
