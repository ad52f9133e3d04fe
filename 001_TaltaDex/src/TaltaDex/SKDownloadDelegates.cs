/*
 * Callback signatures for one download's lifecycle: HEAD request finished, progress with byte
 * totals, percentage and rate, playback start time, and completion. The response, stream and error
 * arguments default to null.
 */
using System;
using System.IO;
using System.Net;


namespace TaltaDex {
	public delegate void SKDownloadHeadRequestFinishedDelegate(SKDownload download, HttpWebResponse response = null, String error = null);
	public delegate void SKDownloadRequestProgressDelegate(SKDownload download, Int64 totalBytes, Int64 downloadedBytes, Double pctComplete, Double transferRate);
	public delegate void SKDownloadRequestPlayDelegate(SKDownload download, DateTime atTime);
	public delegate void SKDownloadRequestFinishedDelegate(SKDownload download, HttpWebResponse response = null, Stream stream = null, String error = null);
}
