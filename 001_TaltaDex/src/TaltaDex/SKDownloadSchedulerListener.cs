/*
 * Callbacks from an SKDownloadScheduler as it runs its tasks: a task started, overall percentage
 * and transfer rate, a task finished, and all tasks finished.
 */
using System;


namespace TaltaDex {
	public interface SKDownloadSchedulerListener {

		void SKDownloadSchedulerStartedTask (SKDownloadScheduler scheduler, SKDownloadTask downloadTask);

		void SKDownloadSchedulerOverallProgress (SKDownloadScheduler scheduler, Double pctComplete, Double actualTransferRate);

		void SKDownloadSchedulerFinishedTask (SKDownloadScheduler scheduler, SKDownloadTask downloadTask);

		void SKDownloadSchedulerFinishedAllTasks (SKDownloadScheduler scheduler);

	}
}
