using System;

namespace TaltaDex
{
	/// <summary>
	/// A push message: its alert text, and its params "TYPE:ID" with the app's type codes ("S:12" a shop,
	/// "E:7" an event); another code gives Unknown, and params without ':' give no object.
	/// </summary>
	public class SKStoreLocatorNotification {
		public string message { get; private set; }
		public SKStoreLocatorNotificationType type { get; private set; }
		public string objectId { get; private set; }
		public int objectIntegerId { get; private set; }

		public SKStoreLocatorNotification(string message, string parameters){
			this.message = message;
			int colon = parameters == null ? -1 : parameters.IndexOf(':');
			if (colon < 0) return;
			string code = parameters.Substring(0, colon).Trim().ToUpperInvariant();
			type = code == "S" ? SKStoreLocatorNotificationType.Shop : code == "E" ? SKStoreLocatorNotificationType.Event : SKStoreLocatorNotificationType.Unknown;
			objectId = parameters.Substring(colon + 1).Trim();
			int id;
			objectIntegerId = int.TryParse(objectId, out id) ? id : 0;
		}
	}
}
