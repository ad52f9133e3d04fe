// Stand-in for Mono.Android's Android.Runtime.JNIEnv: a small in-process table of handles and their peers, and the JNI calls
// of the binding (002). A handle has a managed peer, a Java side (a C# replacement object of the Java library, JavaLibrary/),
// or both; framework objects (views, events) are their own Java side. Classes, methods and fields are tokens for (class, name,
// signature). A Java call goes to the managed member registered for that name and signature ([Register] on a method or on an
// interface it implements) when a managed type overrides or implements it, else to the Java side's method of that name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using Android.Host.JavaLibrary;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> peers = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<IntPtr, object> javas = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<string, IntPtr> tokens = new Dictionary<string, IntPtr> ();
		static readonly Dictionary<string, Delegate> managed = new Dictionary<string, Delegate> ();
		static long nextHandle = 0x1000;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

		sealed class Member { public string Class, Name, Sig; }
		sealed class Pending { public string Class; }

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

		// The peer of a handle, or null.
		internal static object GetPeer (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return peers.TryGetValue (handle, out var p) ? p : null;
		}

		internal static IntPtr AllocJava (object java)
		{
			lock (gate) {
				var h = new IntPtr (++nextHandle);
				javas [h] = java;
				return h;
			}
		}

		static object JavaOf (IntPtr handle)
		{
			lock (gate)
				return javas.TryGetValue (handle, out var o) ? o : null;
		}

		// What Java code gets for a handle: its Java side, else its peer.
		internal static object ObjectOf (IntPtr handle) => handle == IntPtr.Zero ? null : JavaOf (handle) ?? GetPeer (handle, null);

		internal static IntPtr HandleOf (object o)
		{
			switch (o) {
			case null: return IntPtr.Zero;
			case global::Java.Lang.Object j: return j.EnsureHandle ();
			case IJavaObject j: return j.Handle;
			case JavaObject r: return r.Handle;
			default: return AllocJava (o);
			}
		}

		static IntPtr Token (string cls, string name, string sig)
		{
			lock (gate) {
				var key = cls + "." + name + sig;
				if (!tokens.TryGetValue (key, out var h))
					tokens [key] = h = AllocJava (new Member { Class = cls, Name = name, Sig = sig });
				return h;
			}
		}

		static Member MemberOf (IntPtr token) => (Member) JavaOf (token);

		public static IntPtr FindClass (string classname) => Token (classname, null, null);

		public static IntPtr FindClass (string classname, ref IntPtr cachedJniClassHandle)
		{
			if (cachedJniClassHandle == IntPtr.Zero)
				cachedJniClassHandle = FindClass (classname);
			return cachedJniClassHandle;
		}

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => Token (MemberOf (kls).Class, name, signature);
		public static IntPtr GetStaticMethodID (IntPtr kls, string name, string signature) => Token (MemberOf (kls).Class, name, signature);
		public static IntPtr GetStaticFieldID (IntPtr kls, string name, string signature) => Token (MemberOf (kls).Class, name, signature);

		public static IntPtr GetStaticObjectField (IntPtr jclass, IntPtr jfieldID)
		{
			var f = MemberOf (jfieldID);
			return HandleOf (JavaLibrary.Class (f.Class).GetField (f.Name, All).GetValue (null));
		}

		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;
		public static void DeleteGlobalRef (IntPtr jobject) { }
		public static void DeleteLocalRef (IntPtr jobject) { }
		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : AllocJava (text);
		public static IntPtr ToLocalJniHandle (IJavaObject value) => HandleOf (value);

		// The Java class of an object: the replacement's class, else the first [Register] name up a managed type's bases.
		static string ClassNameOf (object o)
		{
			if (o is JavaObject)
				return JavaLibrary.Name (o.GetType ());
			return Chain (o.GetType ()).Select (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name).First (n => n != null);
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => FindClass (ClassNameOf (ObjectOf (jobject)));

		public static string GetClassNameFromInstance (IntPtr jobject) => ClassNameOf (ObjectOf (jobject));

		public static bool IsInstanceOf (IntPtr jobject, IntPtr jclass)
		{
			var name = MemberOf (jclass).Class;
			var t = JavaLibrary.Class (name);
			if (t != null && t.IsInstanceOfType (JavaOf (jobject)))
				return true;
			var peer = GetPeer (jobject, null);
			return peer != null && Chain (peer.GetType ()).Concat (peer.GetType ().GetInterfaces ())
				.Any (x => x.GetCustomAttribute<RegisterAttribute> (false)?.Name == name);
		}

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var src = (Array) ObjectOf (array_ptr);
			var r = Array.CreateInstance (element_type, src.Length);
			for (int i = 0; i < src.Length; i++)
				r.SetValue (global::Java.Lang.Object.GetObject (HandleOf (src.GetValue (i)), element_type), i);
			return r;
		}

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => Call (jobject, jmethod, parms, true);
		public static bool CallBooleanMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (bool) Call (jobject, jmethod, parms, true);
		public static int CallIntMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (int) Call (jobject, jmethod, parms, true);
		public static float CallFloatMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (float) Call (jobject, jmethod, parms, true);
		public static IntPtr CallObjectMethod (IntPtr jobject, IntPtr jmethod, params JValue [] parms) => (IntPtr) Call (jobject, jmethod, parms, true);
		public static void CallNonvirtualVoidMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => Call (jobject, jmethod, parms, false);
		public static bool CallNonvirtualBooleanMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (bool) Call (jobject, jmethod, parms, false);
		public static int CallNonvirtualIntMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (int) Call (jobject, jmethod, parms, false);
		public static float CallNonvirtualFloatMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (float) Call (jobject, jmethod, parms, false);
		public static IntPtr CallNonvirtualObjectMethod (IntPtr jobject, IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (IntPtr) Call (jobject, jmethod, parms, false);
		public static IntPtr CallStaticObjectMethod (IntPtr jclass, IntPtr jmethod, params JValue [] parms) => (IntPtr) Call (IntPtr.Zero, jmethod, parms, false);

		// AllocObject: a handle whose Java object FinishCreateInstance constructs once the managed peer is bound to it.
		public static IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] constructorParameters)
		{
			return AllocJava (new Pending { Class = jniClassName });
		}

		// A managed subclass (an ACW): its Java object is the replacement of the Java class it extends, if there is one.
		public static IntPtr StartCreateInstance (Type type, string signature, params JValue [] constructorParameters)
		{
			var names = Chain (type).Select (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name).Where (n => n != null);
			return StartCreateInstance (names.FirstOrDefault (n => JavaLibrary.Class (n) != null) ?? names.First (), signature);
		}

		public static IntPtr StartCreateInstance (IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
			return StartCreateInstance (MemberOf (jclass).Class, null);
		}

		public static void FinishCreateInstance (IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue [] constructorParameters)
		{
			FinishCreateInstance (instance, MemberOf (constructorId).Sig, constructorParameters);
		}

		// Runs the replacement's constructor on an object already known by the handle, so that it can reach its peer.
		public static void FinishCreateInstance (IntPtr instance, string signature, params JValue [] constructorParameters)
		{
			var type = JavaLibrary.Class (((Pending) JavaOf (instance)).Class);
			lock (gate)
				javas.Remove (instance);
			if (type == null)
				return;
			var kinds = Kinds (signature);
			var ctor = type.GetConstructors (All).First (c => Fits (c.GetParameters (), kinds));
			var o = (JavaObject) FormatterServices.GetUninitializedObject (type);
			o.Handle = instance;
			lock (gate)
				javas [instance] = o;
			Invoke (ctor, o, Args (constructorParameters, kinds, false));
		}

		static object Call (IntPtr self, IntPtr jmethod, JValue [] parms, bool virt)
		{
			var m = MemberOf (jmethod);
			var kinds = Kinds (m.Sig);
			var ret = m.Sig [m.Sig.IndexOf (')') + 1];
			var peer = GetPeer (self, null);
			var d = virt && peer != null ? Managed (peer, m.Name, m.Sig, -1) : null;
			if (d != null)
				return Invoke (d.Method, d.Target, new object [] { IntPtr.Zero, self }.Concat (Args (parms, kinds, true)).ToArray ());
			var target = ObjectOf (self);
			var type = self == IntPtr.Zero ? JavaLibrary.Class (m.Class) : target.GetType ();
			var method = type.GetMethods (All).FirstOrDefault (x => x.Name == m.Name && Fits (x.GetParameters (), kinds))
				?? throw new MissingMethodException (m.Class, m.Name + m.Sig);
			var r = Invoke (method, target, Args (parms, kinds, false));
			return ret == 'L' || ret == '[' ? HandleOf (r) : r;
		}

		// A call the Java side makes on an object (the replacement calling a listener or a callback).
		internal static object CallJava (object target, string name, params object [] args)
		{
			var peer = target is JavaObject r ? GetPeer (r.Handle, null) : target;
			var d = peer != null ? Managed (peer, name, null, args.Length) : null;
			if (d == null)
				return Invoke (target.GetType ().GetMethods (All).First (x => x.Name == name && x.GetParameters ().Length == args.Length), target, args);
			var ps = d.Method.GetParameters ();
			var a = new object [] { IntPtr.Zero, HandleOf (peer) }.Concat (args.Select ((x, i) => ps [i + 2].ParameterType == typeof (IntPtr) ? HandleOf (x) : x));
			var res = Invoke (d.Method, d.Target, a.ToArray ());
			return d.Method.ReturnType == typeof (IntPtr) ? ObjectOf ((IntPtr) res) : res;
		}

		// The connector delegate of the managed member registered as a Java method, when the peer's type overrides or
		// implements it (a binding type, [Register (DoNotGenerateAcw = true)], leaves the call to the Java side).
		static Delegate Managed (object peer, string name, string sig, int argc)
		{
			var type = peer.GetType ();
			var key = type.AssemblyQualifiedName + "|" + name + sig + argc;
			lock (gate)
				if (managed.TryGetValue (key, out var cached))
					return cached;
			Delegate found = null;
			foreach (var t in Chain (type).Concat (type.GetInterfaces ())) {
				var hit = Registered (t).FirstOrDefault (p => p.Item2.Name == name && (sig != null ? p.Item2.Signature == sig : p.Item1.GetParameters ().Length == argc));
				if (hit.Item1 == null)
					continue;
				MethodInfo impl;
				if (t.IsInterface) {
					var map = type.GetInterfaceMap (t);
					impl = map.TargetMethods [Array.FindIndex (map.InterfaceMethods, x => x.MethodHandle == hit.Item1.MethodHandle)];
				} else
					impl = type.GetMethods (All).First (x => x.GetBaseDefinition ().MethodHandle == hit.Item1.GetBaseDefinition ().MethodHandle);
				if (impl.DeclaringType.GetCustomAttribute<RegisterAttribute> (false)?.DoNotGenerateAcw != true) {
					var c = hit.Item2.Connector.Split (new [] { ':' }, 2);
					var owner = c.Length > 1 ? Type.GetType (c [1].Replace ('/', '+'), true) : t;
					found = (Delegate) owner.GetMethod (c [0], All).Invoke (null, null);
				}
				break;
			}
			lock (gate)
				managed [key] = found;
			return found;
		}

		static IEnumerable<(MethodInfo, RegisterAttribute)> Registered (Type t)
		{
			const BindingFlags f = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var m in t.GetMethods (f))
				if (m.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute r)
					yield return (m, r);
			foreach (var p in t.GetProperties (f))
				if (p.GetCustomAttribute<RegisterAttribute> (false) is RegisterAttribute r && p.GetMethod != null)
					yield return (p.GetMethod, r);
		}

		static IEnumerable<Type> Chain (Type t)
		{
			for (; t != null; t = t.BaseType)
				yield return t;
		}

		// The argument kinds of a JNI signature: Z I J F D, or L for any reference (objects and arrays).
		static List<char> Kinds (string sig)
		{
			var r = new List<char> ();
			for (int i = 1; sig [i] != ')'; i++) {
				bool array = false;
				while (sig [i] == '[') {
					i++;
					array = true;
				}
				r.Add (array ? 'L' : sig [i]);
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
			}
			return r;
		}

		static bool Fits (ParameterInfo [] ps, List<char> kinds)
		{
			if (ps.Length != kinds.Count)
				return false;
			for (int i = 0; i < ps.Length; i++) {
				var t = ps [i].ParameterType;
				if (kinds [i] == 'L' ? t.IsValueType : t != Primitive (kinds [i]))
					return false;
			}
			return true;
		}

		static Type Primitive (char k) => k == 'Z' ? typeof (bool) : k == 'I' ? typeof (int) : k == 'J' ? typeof (long) : k == 'F' ? typeof (float) : typeof (double);

		// JNI arguments as the managed connector takes them (raw: references as handles) or as Java code takes them (objects).
		static object [] Args (JValue [] parms, List<char> kinds, bool raw)
		{
			var r = new object [kinds.Count];
			for (int i = 0; i < r.Length; i++) {
				var v = parms [i];
				switch (kinds [i]) {
				case 'Z': r [i] = v.z; break;
				case 'I': r [i] = v.i; break;
				case 'J': r [i] = v.j; break;
				case 'F': r [i] = v.f; break;
				case 'D': r [i] = v.d; break;
				default: r [i] = raw ? (object) v.l : ObjectOf (v.l); break;
				}
			}
			return r;
		}

		static object Invoke (MethodBase m, object target, object [] args)
		{
			try {
				return m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}
}
