using System;
using System.Threading;
using System.Threading.Tasks;

namespace TaltaDex
{
	public class SKDownloadScheduler {
		/// <summary>
		/// Returns the task before any callback: the download starts on a pool thread, posted through the caller's
		/// SynchronizationContext when it has one, so the caller has stored the task by then. Callbacks come on that
		/// pool thread.
		/// </summary>
		public SKDownloadTask pushUrl(string url, string fileName, string destinationFolder, SKDownloadTaskDelegate taskDelegate, bool analyze, bool overwrite){
			var task = new SKDownloadTask(url, fileName, destinationFolder, taskDelegate);
			var context = SynchronizationContext.Current;
			if (context != null) context.Post(_ => Task.Run(() => task.run(analyze, overwrite)), null);
			else Task.Run(() => task.run(analyze, overwrite));
			return task;
		}
	}
}
