/*
 * Fetches one URL into a file and reports each stage through the delegate fields. head() only
 * sends a HEAD request. play() writes the body in 64 KiB reads to a ".part" file beside the target
 * and reports progress after each read. It then moves that file into place and calls
 * requestFinished with an open read stream of the file, or on failure with a null stream and the
 * error text.
 */
using System;
using System.IO;
using System.Net;

namespace TaltaDex
{
	/// <summary>
	/// One HTTP transfer of a URL into a file with HttpWebRequest (which follows the http_proxy setting), reported
	/// through the delegates of ../SKDownloadDelegates.cs. The data goes to "file.part" and replaces the file once complete.
	/// </summary>
	public class SKDownload {
		public string url { get; private set; }
		public string filePath { get; private set; }
		public SK_DOWNLOAD_STATUS status { get; private set; } = SK_DOWNLOAD_STATUS.SK_DOWNLOAD_WAIT;

		public SKDownloadHeadRequestFinishedDelegate headRequestFinished;
		public SKDownloadRequestPlayDelegate requestPlay;
		public SKDownloadRequestProgressDelegate requestProgress;
		public SKDownloadRequestFinishedDelegate requestFinished;

		public SKDownload(string url, string filePath){
			this.url = url;
			this.filePath = filePath;
		}

		public void head(){
			try {
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.Method = "HEAD";
				using (var response = (HttpWebResponse)request.GetResponse()) headRequestFinished?.Invoke(this, response);
			} catch (Exception e) {
				headRequestFinished?.Invoke(this, null, e.Message);
			}
		}

		public void play(){
			HttpWebResponse response = null;
			string error = null, part = filePath + ".part";
			try {
				response = (HttpWebResponse)WebRequest.Create(url).GetResponse();
				status = SK_DOWNLOAD_STATUS.SK_DOWNLOAD_PLAY;
				requestPlay?.Invoke(this, DateTime.Now);
				Directory.CreateDirectory(Path.GetDirectoryName(filePath));
				long total = response.ContentLength, done = 0;
				var start = DateTime.Now;
				var buffer = new byte[65536];
				int n;
				using (var input = response.GetResponseStream())
				using (var output = File.Create(part)) {
					while ((n = input.Read(buffer, 0, buffer.Length)) > 0) {
						output.Write(buffer, 0, n);
						done += n;
						double seconds = (DateTime.Now - start).TotalSeconds;
						// Percent and rate stay 0 when there is no length (ContentLength -1) or no
						// elapsed time. For example, 32768 of 131072 bytes after 2 s gives 25% and
						// 16384 bytes/s.
						requestProgress?.Invoke(this, total, done, total > 0 ? 100.0 * done / total : 0, seconds > 0 ? done / seconds : 0);
					}
				}
				// File.Move throws if the target already exists.
				if (File.Exists(filePath)) File.Delete(filePath);
				File.Move(part, filePath);
				status = SK_DOWNLOAD_STATUS.SK_DOWNLOAD_FINISH;
			} catch (Exception e) {
				status = SK_DOWNLOAD_STATUS.SK_DOWNLOAD_ABORT;
				error = e.Message;
				if (File.Exists(part)) File.Delete(part);
			}
			// The stream is disposed as soon as requestFinished returns, so handlers must read it
			// before returning.
			using (var stream = error == null ? File.OpenRead(filePath) : null)
				requestFinished?.Invoke(this, response, stream, error);
			response?.Close();
		}
	}
}
