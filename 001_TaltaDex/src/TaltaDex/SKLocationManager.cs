using System;

namespace TaltaDex
{
	/// <summary>
	/// Shared location source: a platform subclass feeds it fixes; it keeps the last one and tells its listener.
	/// </summary>
	public abstract class SKLocationManager {
		public static SKLocationManager Instance { get; protected set; }

		public SKLocationAccuracy accuracy { get; protected set; }
		public SKLocation lastLocation { get; protected set; }
		public SKLocationManagerListener listener { get; set; }

		public SKLocationManager(SKLocationAccuracy accuracy){
			this.accuracy = accuracy;
		}

		public abstract void start();

		protected void notifyReady(){ listener?.SKLocationManagerReady(this); }
		protected void notifyAuthDenied(){ listener?.SKLocationManagerAuthDenied(this); }
		protected void notifyError(int code, string description){ listener?.SKLocationManagerError(this, code, description); }
		protected void notifyUpdate(SKLocation location){
			lastLocation = location;
			listener?.SKLocationManagerUpdate(this, location);
		}
	}
}
