// Replacement of the Java side of the binding's library com.calrato.slidinguppanel (which can't be had): the Java classes the
// binding names, written in C# from the signatures it uses. JNIEnv (Runtime/JNIEnv.cs) dispatches the binding's JNI calls here.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace Android.Host.JavaLibrary
{
	// A Java object of the replacement: it has a handle in the JNI table (and there, maybe, a managed peer).
	internal abstract class JavaObject
	{
		internal IntPtr Handle;
		internal const float Density = 3;	// the stand-in screen's density (1080x1920)

		protected JavaObject ()
		{
			if (Handle == IntPtr.Zero)
				Handle = JNIEnv.AllocJava (this);
		}

		internal object Peer => JNIEnv.GetPeer (Handle, null);
	}

	internal static class JavaLibrary
	{
		static readonly Dictionary<string, Type> classes = new Dictionary<string, Type> {
			["com/calrato/slidinguppanel/SlidingUpPanelLayout"] = typeof (SlidingUpPanelLayout),
			["com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState"] = typeof (SlidingUpPanelLayout.PanelState),
			["com/calrato/slidinguppanel/ViewDragHelper"] = typeof (ViewDragHelper),
			["com/calrato/slidinguppanel/ViewDragHelper$Callback"] = typeof (ViewDragHelper.Callback),
		};

		internal static Type Class (string name) => name != null && classes.TryGetValue (name, out var t) ? t : null;

		internal static string Name (Type type)
		{
			for (; type != null; type = type.BaseType)
				foreach (var p in classes)
					if (p.Value == type)
						return p.Key;
			return "java/lang/Object";
		}
	}
}
