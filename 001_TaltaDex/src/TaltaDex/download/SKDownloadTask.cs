using System;
using System.IO;

namespace TaltaDex
{
	/// <summary>
	/// A download of a URL to destinationFolder/fileName; tells its SKDownloadTaskDelegate (../SKDownloadTaskDelegate.cs)
	/// when it starts, its progress, and the completed file or the failure.
	/// </summary>
	public class SKDownloadTask {
		public string fullFilePath { get; private set; }
		public SKDownloadTaskStatus status { get; private set; }
		public SKDownloadTaskDelegate taskDelegate { get; private set; }
		readonly SKDownload download;

		public SKDownloadTask(string url, string fileName, string destinationFolder, SKDownloadTaskDelegate taskDelegate){
			this.taskDelegate = taskDelegate;
			fullFilePath = Path.Combine(destinationFolder, fileName);
			download = new SKDownload(url, fullFilePath) {
				headRequestFinished = (d, response, error) => this.taskDelegate?.SKDownloadTaskFinishedAnalyze(this, DateTime.Now, error),
				requestPlay = (d, atTime) => {
					status = SKDownloadTaskStatus.DownloadStatusStarted;
					this.taskDelegate?.SKDownloadTaskStartedDownload(this, atTime);
				},
				requestProgress = (d, total, done, pct, rate) => this.taskDelegate?.SKDownloadTaskProgress(this, total, done, pct, rate),
				requestFinished = (d, response, stream, error) => finish(stream, error)
			};
		}

		void finish(Stream stream, string error){
			status = error == null ? SKDownloadTaskStatus.DownloadStatusCompleted : SKDownloadTaskStatus.DownloadStatusError;
			try {
				if (error == null) taskDelegate?.SKDownloadTaskCompleted(this, fullFilePath, stream);
				else taskDelegate?.SKDownloadTaskFailed(this, error);
			} catch (Exception e) {
				SKLog.log(e);
			}
		}

		/// <summary>
		/// analyze: a HEAD request first, reported as SKDownloadTaskFinishedAnalyze. Without overwrite, a file
		/// already there completes the task without a download.
		/// </summary>
		public void run(bool analyze, bool overwrite){
			if (analyze) download.head();
			if (!overwrite && File.Exists(fullFilePath)) {
				using (var stream = File.OpenRead(fullFilePath)) finish(stream, null);
			} else {
				download.play();
			}
		}
	}
}
