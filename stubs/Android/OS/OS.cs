// Stands in for Mono.Android's Android.OS: the main Looper (one UI thread with a queue of timed work and a
// SynchronizationContext), Handler, Bundle, Build (a fixed SDK 23 device), Process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		class Item { public long Due, Seq; public Action Run; public object Token; }
		readonly List<Item> queue = new List<Item> ();
		long seq;
		int running;
		readonly Thread thread;
		static Looper main;
		static readonly object startGate = new object ();

		Looper ()
		{
			thread = new Thread (Loop) { IsBackground = true, Name = "main" };
			thread.Start ();
		}

		public static Looper MainLooper { get { lock (startGate) return main ?? (main = new Looper ()); } }
		public static Looper MyLooper () => MainLooper.IsCurrent ? main : null;
		internal bool IsCurrent => System.Threading.Thread.CurrentThread == thread;
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew ();
		static long Now => clock.ElapsedMilliseconds;

		internal void Post (Action run, long delayMs = 0, object token = null)
		{
			lock (queue) {
				queue.Add (new Item { Due = Now + Math.Max (0, delayMs), Seq = ++seq, Run = run, Token = token });
				Monitor.PulseAll (queue);
			}
		}

		internal void Remove (Func<Action, object, bool> match)
		{
			lock (queue) queue.RemoveAll (i => match (i.Run, i.Token));
		}

		// True when nothing is running on the thread and nothing is due within horizonMs.
		internal bool IsIdle (long horizonMs)
		{
			lock (queue) return running == 0 && !queue.Any (i => i.Due <= Now + horizonMs);
		}

		void Loop ()
		{
			SynchronizationContext.SetSynchronizationContext (new UiSynchronizationContext (this));
			while (true) {
				Item next;
				lock (queue) {
					while (true) {
						next = queue.OrderBy (i => i.Due).ThenBy (i => i.Seq).FirstOrDefault ();
						if (next != null && next.Due <= Now) break;
						Monitor.Wait (queue, next == null ? 1000 : (int) Math.Max (1, next.Due - Now));
					}
					queue.Remove (next);
					running = 1;
				}
				try { next.Run (); } catch (Exception e) { Android.Host.AppHost.Crash (e); }
				lock (queue) running = 0;
			}
		}
	}

	// await on the UI thread resumes on it; Send from another thread waits for the work.
	sealed class UiSynchronizationContext : SynchronizationContext
	{
		readonly Looper looper;
		public UiSynchronizationContext (Looper looper) { this.looper = looper; }
		public override void Post (SendOrPostCallback d, object state) => looper.Post (() => d (state));
		public override void Send (SendOrPostCallback d, object state) => Android.Host.AppHost.RunOnUi (() => d (state));
		public override SynchronizationContext CreateCopy () => this;
		// An async void method started on the UI thread (an event handler awaiting Task.Run) is background work until it ends.
		public override void OperationStarted () => Interlocked.Increment (ref Android.Host.AppHost.busyWorkers);
		public override void OperationCompleted () => Interlocked.Decrement (ref Android.Host.AppHost.busyWorkers);
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;
		public Handler () : this (Looper.MainLooper) { }
		public Handler (Looper looper) { this.looper = looper; }
		public Looper Looper => looper;
		public bool Post (Action action) { looper.Post (action, 0, this); return true; }
		public bool PostDelayed (Action action, long delayMillis) { looper.Post (action, delayMillis, this); return true; }
		public void RemoveCallbacks (Action action) => looper.Remove ((a, t) => t == this && a == action);
		public void RemoveCallbacksAndMessages (Java.Lang.Object token) => looper.Remove ((a, t) => t == this);
	}

	public interface IParcelable : Android.Runtime.IJavaObject { }

	public sealed class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Values = new Dictionary<string, object> ();
		public Bundle () { }
		public Bundle (Bundle b) { PutAll (b); }
		public void PutAll (Bundle b) { if (b != null) foreach (var kv in b.Values) Values [kv.Key] = kv.Value; }
		public string GetString (string key) => Values.TryGetValue (key, out var v) ? v as string : null;
		public void PutString (string key, string value) => Values [key] = value;
		public bool ContainsKey (string key) => Values.ContainsKey (key);
		public ICollection<string> KeySet () => Values.Keys.ToList ();
		public bool IsEmpty => Values.Count == 0;
	}

	public enum BuildVersionCodes { Kitkat = 19, Lollipop = 21, LollipopMr1 = 22, M = 23 }

	public class Build : Java.Lang.Object
	{
		public static string Model => "GaldaLio stand-in device";
		public class VERSION : Java.Lang.Object
		{
			public static string Release => "6.0";
			public static BuildVersionCodes SdkInt => BuildVersionCodes.M;
		}
	}

	public class Process : Java.Lang.Object
	{
		public static int MyPid () => System.Diagnostics.Process.GetCurrentProcess ().Id;
		// The host is not killed: the kill is recorded and the app's activities are gone, as after a real kill.
		public static void KillProcess (int pid) => Android.Host.AppHost.KillProcess ();
	}
}
