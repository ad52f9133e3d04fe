// Stands in for Mono.Android's Service/IntentService (OnHandleIntent runs on a worker thread, one intent at a time),
// Notification, NotificationManager and PendingIntent (posted notifications are kept in Android.Host.AppHost).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.Host;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) { Actions = actions; }
		public string [] Actions { get; }
	}

	public abstract class Service : ContextWrapper
	{
		public virtual void OnCreate () { }
		public virtual void OnDestroy () { }
	}

	public abstract class IntentService : Service
	{
		readonly Queue<Intent> queue = new Queue<Intent> ();
		bool working;

		protected IntentService () { }
		/// <summary>
		/// The name is dropped here and the worker thread is named after the service's type,
		/// whereas Android's IntentService uses this name for its worker thread.
		/// </summary>
		protected IntentService (string name) { }
		protected abstract void OnHandleIntent (Intent intent);

		internal void Start () => OnCreate ();

		internal void Enqueue (Intent intent)
		{
			lock (queue) {
				queue.Enqueue (intent);
				if (working) return;
				working = true;
				Interlocked.Increment (ref AppHost.busyWorkers);
			}
			new Thread (Work) { IsBackground = true, Name = GetType ().Name }.Start ();
		}

		// When the queue is empty the service stops (OnDestroy), as IntentService does.
		void Work ()
		{
			while (true) {
				Intent next;
				lock (queue) {
					if (queue.Count == 0) { working = false; AppHost.ServiceDone (this); break; }
					next = queue.Dequeue ();
				}
				try { OnHandleIntent (next); } catch (Exception e) { AppHost.Crash (e); }
			}
			try { OnDestroy (); } finally { Interlocked.Decrement (ref AppHost.busyWorkers); }
		}
	}

	[Flags] public enum PendingIntentFlags { OneShot = 0x40000000 }

	public sealed class PendingIntent : Java.Lang.Object
	{
		static readonly List<PendingIntent> active = new List<PendingIntent> ();
		int requestCode;
		Intent intent;
		bool oneShot;

		// As on Android: an active PendingIntent for the same request code and component (extras not compared) is returned
		// again, keeping its first extras.
		public static PendingIntent GetActivity (Context context, int requestCode, Intent intent, PendingIntentFlags flags)
		{
			lock (active) {
				var p = active.FirstOrDefault (x => x.requestCode == requestCode && x.intent.ComponentType == intent.ComponentType
					&& x.intent.Action == intent.Action && x.intent.Data?.ToString () == intent.Data?.ToString ());
				if (p == null) active.Add (p = new PendingIntent { requestCode = requestCode, intent = new Intent (intent), oneShot = (flags & PendingIntentFlags.OneShot) != 0 });
				return p;
			}
		}

		internal static void Clear () { lock (active) active.Clear (); }

		public void Send ()
		{
			lock (active) {
				// Sending a one-shot intent a second time, or any intent after Clear, does nothing
				// here, whereas Android's Send throws PendingIntent.CanceledException.
				if (!active.Contains (this)) return;
				if (oneShot) active.Remove (this);
			}
			AppHost.StartActivity (AppHost.App, new Intent (intent));
		}
	}

	public class Notification : Java.Lang.Object
	{
		internal int id;
		internal string title, text;
		internal int icon;
		internal bool autoCancel;
		internal PendingIntent contentIntent;
		public override string ToString () => title + ": " + text;

		public class Builder : Java.Lang.Object
		{
			readonly Notification n = new Notification ();
			public Builder (Context context) { }
			public Builder SetSmallIcon (int icon) { n.icon = icon; return this; }
			public Builder SetContentTitle (string title) { n.title = title; return this; }
			public Builder SetContentText (string text) { n.text = text; return this; }
			public Builder SetAutoCancel (bool autoCancel) { n.autoCancel = autoCancel; return this; }
			public Builder SetContentIntent (PendingIntent intent) { n.contentIntent = intent; return this; }
			public Notification Build () => n;
		}
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Notify (int id, Notification notification) { notification.id = id; AppHost.Notify (notification); }
	}
}
