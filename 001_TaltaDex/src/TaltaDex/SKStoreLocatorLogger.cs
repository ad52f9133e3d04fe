// TaltaDex usage logger: queues each user operation with its time and sends the queue to
// the store-locator service (InsertMobile_log_Service) on a worker thread.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppVociShared.AppVociAlmemexWebService;

namespace TaltaDex
{
	public class SKStoreLocatorLogger
	{
		protected string servicesUrlBase, companyId, username, passwordHash, deviceId;
		protected int batchSize;
		protected List<almemexServiceMobileLogRequest> queue = new List<almemexServiceMobileLogRequest>();
		protected bool sending;

		public SKStoreLocatorLogger(string servicesUrlBase, string companyId, string username, string passwordHash, string deviceId, int batchSize)
		{
			this.servicesUrlBase = servicesUrlBase;
			this.companyId = companyId;
			this.username = username;
			this.passwordHash = passwordHash;
			this.deviceId = deviceId;
			this.batchSize = batchSize;
		}

		public void logUserOperation(SKStoreLocatorLogOperation op, object param1 = null, object param2 = null)
		{
			lock (queue) {
				queue.Add(new almemexServiceMobileLogRequest { operation = op.ToString(), param1 = param1?.ToString(), param2 = param2?.ToString(), date = DateTime.Now, deviceId = deviceId });
				if (sending) return;
				sending = true;
			}
			Task.Run(() => send());
		}

		// Sends the queue in batches of batchSize; on failure what is left stays queued for the next operation.
		protected void send()
		{
			var service = new Almemex_service_storelocator { Url = servicesUrlBase + "Almemex_service_storelocator" };
			while (true) {
				almemexServiceMobileLogRequest[] batch;
				lock (queue) {
					if (queue.Count == 0) { sending = false; return; }
					batch = queue.Take(batchSize).ToArray();
				}
				try {
					service.InsertMobile_log_Service(batch, companyId, username, passwordHash);
				} catch (Exception e) {
					SKLog.log(e);
					lock (queue) sending = false;
					return;
				}
				lock (queue) queue.RemoveRange(0, batch.Length);
			}
		}
	}
}
