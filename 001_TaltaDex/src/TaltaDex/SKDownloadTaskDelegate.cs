/*
 * Defines a download task's four status values and the callbacks it reports to. These cover
 * progress with byte counts and rate, completion with file path and stream, failure with an error
 * text, analysis end, and download start.
 */
using System;
using System.IO;

namespace TaltaDex
{
	public enum SKDownloadTaskStatus { DownloadStatusInactive, DownloadStatusStarted, DownloadStatusCompleted, DownloadStatusError };

	public interface SKDownloadTaskDelegate
    {
        void SKDownloadTaskProgress(SKDownloadTask downloadTask, Int64 totalBytes, Int64 downloadedBytes, Double pctComplete, Double transferRate);
        void SKDownloadTaskCompleted(SKDownloadTask downloadTask, String fullFilePath, Stream dataStream);
        void SKDownloadTaskFailed(SKDownloadTask downloadTask, String error);
        void SKDownloadTaskFinishedAnalyze(SKDownloadTask downloadTask, DateTime atTime, String error);
		void SKDownloadTaskStartedDownload(SKDownloadTask downloadTask, DateTime atTime);

    }
}
