// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java peer. Each peer gets a handle in the
// in-process JNI table (Android.Runtime.JNIEnv), so that Handle is non-zero and maps back to the peer.
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject
	{
		public Object ()
		{
			Handle = JNIEnv.AllocHandle (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;
		protected virtual Type ThresholdType => typeof (Object);

		// A zero handle (a managed subclass created from C#) gets a new entry in the table; a known one is bound to this peer.
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value == IntPtr.Zero ? JNIEnv.AllocHandle (this) : JNIEnv.BindPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
		}

		protected virtual void Dispose (bool disposing) { }

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return GetObject<T> (handle, transfer);
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return JNIEnv.GetPeer (handle, typeof (T)) as T;
		}

		public static implicit operator Object (string value)
		{
			return value == null ? null : new Java.Lang.String (value);
		}

		public override string ToString ()
		{
			return base.ToString ();
		}
	}

	public sealed class String : Object
	{
		readonly string value;
		public String (string value) { this.value = value; }
		public override string ToString () => value;
	}
}
