// Stand-in for Mono.Android's Android.Runtime.JNIEnv: a small in-process table of handles and their peers.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> peers = new Dictionary<IntPtr, object> ();
		static long nextHandle = 0x1000;

		internal static IntPtr AllocHandle (object peer)
		{
			lock (gate) {
				var h = new IntPtr (++nextHandle);
				peers [h] = peer;
				return h;
			}
		}

		internal static IntPtr BindPeer (IntPtr handle, object peer)
		{
			lock (gate) {
				if (!peers.ContainsKey (handle) || peers [handle] == null)
					peers [handle] = peer;
				return handle;
			}
		}

		// The peer of a handle, or null. (The binding's Java side extends this to create peers of the requested type.)
		internal static object GetPeer (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return peers.TryGetValue (handle, out var p) ? p : null;
		}
	}
}
