// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java peer. Each peer gets a handle in the
// in-process JNI table (Android.Runtime.JNIEnv), so that Handle is non-zero and maps back to the peer.
// Also Java.Lang.String and Java.Lang.Enum (the base of bound Java enums such as the binding's PanelState).
using System;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject
	{
		public Object ()
		{
			// A Java constructor of the replacement (JavaLibrary) may run a framework constructor again on a bound peer.
			if (Handle == IntPtr.Zero)
				Handle = JNIEnv.AllocHandle (this);
		}

		// As in Mono.Android, a zero handle leaves Handle zero: a generated binding constructor then creates its Java
		// instance (JNIEnv.StartCreateInstance) and calls SetHandle. A known handle is bound to this peer.
		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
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

		// The handle to pass to Java: one is made for a peer that was built without one.
		internal IntPtr EnsureHandle ()
		{
			if (Handle == IntPtr.Zero)
				Handle = JNIEnv.AllocHandle (this);
			return Handle;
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
			return (T) GetObject (handle, typeof (T));
		}

		// The peer of a handle; a handle without a peer of that type (a Java object made by the Java side) gets one through the
		// type's (IntPtr, JniHandleOwnership) constructor, public or not; an interface or abstract class through its Invoker.
		internal static object GetObject (IntPtr handle, Type type)
		{
			var peer = JNIEnv.GetPeer (handle, type);
			if (peer == null && handle == IntPtr.Zero || type.IsInstanceOfType (peer))
				return peer;
			var t = type.IsInterface || type.IsAbstract ? type.Assembly.GetType (type.FullName + "Invoker", true) : type;
			try {
				return Activator.CreateInstance (t, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
					new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
			} catch (TargetInvocationException e) {
				throw e.InnerException;
			}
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

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}
