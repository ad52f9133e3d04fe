/*
 * Exposes a Java sliding-panel layout to .NET: each property and method forwards through JNI to
 * the matching getter, setter or method on the Java object behind Handle. Static connector methods
 * (the n_ methods) let Java calls reach overrides in managed subclasses. Each member looks up its
 * JNI method ID on first use, caches it in a static field, and then makes either a virtual or a
 * nonvirtual JNI call, depending on whether the runtime type is exactly this class. The five panel
 * events share one listener implementor, which is installed on the Java side through
 * SetPanelSlideListener when a handler is added and cleared once no handlers remain. The nested
 * PanelState type reads the Java enum constants, and an invoker type wraps listener objects that
 * come from Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Calrato.Slidinguppanel {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']"
	[Register ("com/calrato/slidinguppanel/SlidingUpPanelLayout", DoNotGenerateAcw=true)]
	public partial class SlidingUpPanelLayout : global::Android.Views.ViewGroup {

		/// <summary>
		/// Holds the cached global JNI reference to the Java class. The class_ref getter fills it
		/// on first use; the new modifier hides the same-named member of the base view type.
		/// </summary>
		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass takes java_class_handle by ref, so the first access resolves the Java class
		/// and stores it there, and later accesses return the stored handle. Every method-ID lookup
		/// in this type is made against this reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrato/slidinguppanel/SlidingUpPanelLayout", ref java_class_handle);
			}
		}

		/// <summary>
		/// The runtime compares against this class for nonvirtual calls. Returning this type's own
		/// Java class means a managed subclass calling base members lands on the Java
		/// implementation declared here.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The property getters, setters and methods below compare GetType() against this value.
		/// Only an exact match uses normal virtual JNI dispatch.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return typeof (SlidingUpPanelLayout); }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists; transfer states whether
		/// this wrapper takes over the passed JNI reference or leaves it with the caller.
		/// </summary>
		protected SlidingUpPanelLayout (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I;

		static IntPtr id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_;

		static IntPtr id_ctor_Landroid_content_Context_;

		/// <summary>
		/// Caches the connector delegate for getAnchorPoint so that it is created only once, the
		/// first time the runtime asks for it.
		/// </summary>
		static Delegate cb_getAnchorPoint;
#pragma warning disable 0169
		/// <summary>
		/// This is the method named in the Register attribute on AnchorPoint. The runtime calls it
		/// when a managed subclass overrides the property and Java needs a native entry point.
		/// CreateDelegate wraps n_GetAnchorPoint so that managed exceptions are handled at the JNI
		/// boundary rather than crossing into Java unwound.
		/// </summary>
		static Delegate GetGetAnchorPointHandler ()
		{
			if (cb_getAnchorPoint == null)
				cb_getAnchorPoint = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, float>) n_GetAnchorPoint);
			return cb_getAnchorPoint;
		}

		/// <summary>
		/// Java enters here when code calls getAnchorPoint on an object whose class is a managed
		/// subclass. The code looks up the managed peer and reads the virtual property, so the
		/// subclass override runs.
		/// </summary>
		static float n_GetAnchorPoint (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the JNI reference belongs to the calling Java frame; the peer
			// lookup must not release it.
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.AnchorPoint;
		}
#pragma warning restore 0169

		static Delegate cb_setAnchorPoint_F;
#pragma warning disable 0169
		static Delegate GetSetAnchorPoint_FHandler ()
		{
			if (cb_setAnchorPoint_F == null)
				cb_setAnchorPoint_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, float>) n_SetAnchorPoint_F);
			return cb_setAnchorPoint_F;
		}

		/// <summary>
		/// Setter connector: the float from Java's setAnchorPoint(F) is assigned to the virtual
		/// property, so an override in a subclass sees it. For example, Java setAnchorPoint(0.5f)
		/// becomes __this.AnchorPoint = 0.5f.
		/// </summary>
		static void n_SetAnchorPoint_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AnchorPoint = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Method IDs are cached per class rather than per instance. IntPtr.Zero marks an ID that
		/// has not yet been looked up.
		/// </summary>
		static IntPtr id_getAnchorPoint;
		static IntPtr id_setAnchorPoint_F;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getAnchorPoint' and count(parameter)=0]"
		[Register ("getAnchorPoint", "()F", "GetGetAnchorPointHandler")]
		public virtual unsafe float AnchorPoint {
			// The JNI signature "()F" means no arguments and a float return, so the result comes
			// back through CallFloatMethod.
			get {
				// The lookup happens only while the field is still zero. After that the cached ID
				// is reused for every instance of the exact type.
				if (id_getAnchorPoint == IntPtr.Zero)
					id_getAnchorPoint = JNIEnv.GetMethodID (class_ref, "getAnchorPoint", "()F");
				try {

					// For an instance of a managed subclass that overrides AnchorPoint and calls
					// base.AnchorPoint, GetType() is the subclass, not
					// typeof(SlidingUpPanelLayout), so the second branch runs. That nonvirtual
					// call on ThresholdClass reaches the Java getAnchorPoint directly. A virtual
					// call would go back through the Java override that routes to the subclass and
					// recurse without end. The nonvirtual branch looks up its method ID again on
					// every call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod (Handle, id_getAnchorPoint);
					else
						return JNIEnv.CallNonvirtualFloatMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getAnchorPoint", "()F"));
				} finally {
				}
			}
			// The setter carries its own Register entry because Java sees setAnchorPoint(F) as a
			// separate method with its own connector.
			[Register ("setAnchorPoint", "(F)V", "GetSetAnchorPoint_FHandler")]
			set {
				// The setter caches its own ID, separate from the getter's, because the two are
				// different Java methods.
				if (id_setAnchorPoint_F == IntPtr.Zero)
					id_setAnchorPoint_F = JNIEnv.GetMethodID (class_ref, "setAnchorPoint", "(F)V");
				try {

					// JValue packs the float into the JNI argument union. The same exact-type test
					// as in the getter picks virtual or nonvirtual dispatch.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setAnchorPoint_F, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setAnchorPoint", "(F)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_isClipPanel;
#pragma warning disable 0169
		static Delegate GetIsClipPanelHandler ()
		{
			if (cb_isClipPanel == null)
				cb_isClipPanel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsClipPanel);
			return cb_isClipPanel;
		}

		/// <summary>
		/// Java's isClipPanel() with signature "()Z" is routed here. The Java boolean arrives as a
		/// .NET bool through the delegate signature.
		/// </summary>
		static bool n_IsClipPanel (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ClipPanel;
		}
#pragma warning restore 0169

		static Delegate cb_setClipPanel_Z;
#pragma warning disable 0169
		static Delegate GetSetClipPanel_ZHandler ()
		{
			if (cb_setClipPanel_Z == null)
				cb_setClipPanel_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetClipPanel_Z);
			return cb_setClipPanel_Z;
		}

		static void n_SetClipPanel_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClipPanel = p0;
		}
#pragma warning restore 0169

		static IntPtr id_isClipPanel;
		static IntPtr id_setClipPanel_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='isClipPanel' and count(parameter)=0]"
		[Register ("isClipPanel", "()Z", "GetIsClipPanelHandler")]
		public virtual unsafe bool ClipPanel {
			get {
				if (id_isClipPanel == IntPtr.Zero)
					id_isClipPanel = JNIEnv.GetMethodID (class_ref, "isClipPanel", "()Z");
				try {

					// Exact type: virtual CallBooleanMethod with the cached ID. Subclass:
					// nonvirtual call, so that a base call from an override does not loop back
					// into it.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isClipPanel);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isClipPanel", "()Z"));
				} finally {
				}
			}
			// Writes go to Java setClipPanel(Z). The bool is wrapped in a JValue before the JNI
			// call.
			[Register ("setClipPanel", "(Z)V", "GetSetClipPanel_ZHandler")]
			set {
				if (id_setClipPanel_Z == IntPtr.Zero)
					id_setClipPanel_Z = JNIEnv.GetMethodID (class_ref, "setClipPanel", "(Z)V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setClipPanel_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setClipPanel", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_getCoveredFadeColor;
#pragma warning disable 0169
		static Delegate GetGetCoveredFadeColorHandler ()
		{
			if (cb_getCoveredFadeColor == null)
				cb_getCoveredFadeColor = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCoveredFadeColor);
			return cb_getCoveredFadeColor;
		}

		/// <summary>
		/// Connector for getCoveredFadeColor: the result is the int the managed property returns,
		/// passed back to Java unchanged.
		/// </summary>
		static int n_GetCoveredFadeColor (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CoveredFadeColor;
		}
#pragma warning restore 0169

		static Delegate cb_setCoveredFadeColor_I;
#pragma warning disable 0169
		static Delegate GetSetCoveredFadeColor_IHandler ()
		{
			if (cb_setCoveredFadeColor_I == null)
				cb_setCoveredFadeColor_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetCoveredFadeColor_I);
			return cb_setCoveredFadeColor_I;
		}

		static void n_SetCoveredFadeColor_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CoveredFadeColor = p0;
		}
#pragma warning restore 0169

		static IntPtr id_getCoveredFadeColor;
		static IntPtr id_setCoveredFadeColor_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getCoveredFadeColor' and count(parameter)=0]"
		[Register ("getCoveredFadeColor", "()I", "GetGetCoveredFadeColorHandler")]
		public virtual unsafe int CoveredFadeColor {
			// The signature "()I" makes the Java int come back through CallIntMethod. No
			// conversion is applied, so the value reaches callers exactly as Java returns it.
			get {
				if (id_getCoveredFadeColor == IntPtr.Zero)
					id_getCoveredFadeColor = JNIEnv.GetMethodID (class_ref, "getCoveredFadeColor", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCoveredFadeColor);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCoveredFadeColor", "()I"));
				} finally {
				}
			}
			// Sends the int to Java setCoveredFadeColor(I) unchanged; for example, value 0 becomes
			// JValue(0).
			[Register ("setCoveredFadeColor", "(I)V", "GetSetCoveredFadeColor_IHandler")]
			set {
				if (id_setCoveredFadeColor_I == IntPtr.Zero)
					id_setCoveredFadeColor_I = JNIEnv.GetMethodID (class_ref, "setCoveredFadeColor", "(I)V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setCoveredFadeColor_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setCoveredFadeColor", "(I)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_getCurrentParallaxOffset;
#pragma warning disable 0169
		static Delegate GetGetCurrentParallaxOffsetHandler ()
		{
			if (cb_getCurrentParallaxOffset == null)
				cb_getCurrentParallaxOffset = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetCurrentParallaxOffset);
			return cb_getCurrentParallaxOffset;
		}

		static int n_GetCurrentParallaxOffset (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentParallaxOffset;
		}
#pragma warning restore 0169

		/// <summary>
		/// This property has no setter: only getCurrentParallaxOffset is bound, so there is no
		/// setter connector or setter method ID.
		/// </summary>
		static IntPtr id_getCurrentParallaxOffset;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getCurrentParallaxOffset' and count(parameter)=0]"
		[Register ("getCurrentParallaxOffset", "()I", "GetGetCurrentParallaxOffsetHandler")]
		public virtual unsafe int CurrentParallaxOffset {
			// The value is read from Java on each access rather than cached here, so repeated
			// reads reflect whatever the Java object holds at that moment.
			get {
				if (id_getCurrentParallaxOffset == IntPtr.Zero)
					id_getCurrentParallaxOffset = JNIEnv.GetMethodID (class_ref, "getCurrentParallaxOffset", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getCurrentParallaxOffset);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCurrentParallaxOffset", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getMinFlingVelocity;
#pragma warning disable 0169
		static Delegate GetGetMinFlingVelocityHandler ()
		{
			if (cb_getMinFlingVelocity == null)
				cb_getMinFlingVelocity = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetMinFlingVelocity);
			return cb_getMinFlingVelocity;
		}

		static int n_GetMinFlingVelocity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinFlingVelocity;
		}
#pragma warning restore 0169

		static Delegate cb_setMinFlingVelocity_I;
#pragma warning disable 0169
		static Delegate GetSetMinFlingVelocity_IHandler ()
		{
			if (cb_setMinFlingVelocity_I == null)
				cb_setMinFlingVelocity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetMinFlingVelocity_I);
			return cb_setMinFlingVelocity_I;
		}

		static void n_SetMinFlingVelocity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MinFlingVelocity = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// These two IDs map MinFlingVelocity to Java's getMinFlingVelocity and
		/// setMinFlingVelocity(I). Each is looked up lazily the first time it is used.
		/// </summary>
		static IntPtr id_getMinFlingVelocity;
		static IntPtr id_setMinFlingVelocity_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getMinFlingVelocity' and count(parameter)=0]"
		[Register ("getMinFlingVelocity", "()I", "GetGetMinFlingVelocityHandler")]
		public virtual unsafe int MinFlingVelocity {
			get {
				if (id_getMinFlingVelocity == IntPtr.Zero)
					id_getMinFlingVelocity = JNIEnv.GetMethodID (class_ref, "getMinFlingVelocity", "()I");
				try {

					// Same dispatch rule as the other getters. Only an instance whose type is
					// exactly SlidingUpPanelLayout uses the cached ID with a virtual call.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getMinFlingVelocity);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinFlingVelocity", "()I"));
				} finally {
				}
			}
			[Register ("setMinFlingVelocity", "(I)V", "GetSetMinFlingVelocity_IHandler")]
			set {
				if (id_setMinFlingVelocity_I == IntPtr.Zero)
					id_setMinFlingVelocity_I = JNIEnv.GetMethodID (class_ref, "setMinFlingVelocity", "(I)V");
				try {

					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMinFlingVelocity_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinFlingVelocity", "(I)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_isOverlayed;
#pragma warning disable 0169
		static Delegate GetIsOverlayedHandler ()
		{
			if (cb_isOverlayed == null)
				cb_isOverlayed = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOverlayed);
			return cb_isOverlayed;
		}

		static bool n_IsOverlayed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Overlayed;
		}
#pragma warning restore 0169

		static Delegate cb_setOverlayed_Z;
#pragma warning disable 0169
		static Delegate GetSetOverlayed_ZHandler ()
		{
			if (cb_setOverlayed_Z == null)
				cb_setOverlayed_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetOverlayed_Z);
			return cb_setOverlayed_Z;
		}

		static void n_SetOverlayed_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Overlayed = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The IDs for isOverlayed and setOverlayed(Z). The Java getter follows the "is" naming for
		/// booleans, and the property drops that prefix.
		/// </summary>
		static IntPtr id_isOverlayed;
		static IntPtr id_setOverlayed_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='isOverlayed' and count(parameter)=0]"
		[Register ("isOverlayed", "()Z", "GetIsOverlayedHandler")]
		public virtual unsafe bool Overlayed {
			get {
				if (id_isOverlayed == IntPtr.Zero)
					id_isOverlayed = JNIEnv.GetMethodID (class_ref, "isOverlayed", "()Z");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isOverlayed);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isOverlayed", "()Z"));
				} finally {
				}
			}
			[Register ("setOverlayed", "(Z)V", "GetSetOverlayed_ZHandler")]
			set {
				if (id_setOverlayed_Z == IntPtr.Zero)
					id_setOverlayed_Z = JNIEnv.GetMethodID (class_ref, "setOverlayed", "(Z)V");
				try {

					// Sends the bool through setOverlayed(Z). A subclass instance calls the Java
					// method nonvirtually on ThresholdClass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setOverlayed_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setOverlayed", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_getPanelHeight;
#pragma warning disable 0169
		static Delegate GetGetPanelHeightHandler ()
		{
			if (cb_getPanelHeight == null)
				cb_getPanelHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetPanelHeight);
			return cb_getPanelHeight;
		}

		static int n_GetPanelHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.PanelHeight;
		}
#pragma warning restore 0169

		static Delegate cb_setPanelHeight_I;
#pragma warning disable 0169
		static Delegate GetSetPanelHeight_IHandler ()
		{
			if (cb_setPanelHeight_I == null)
				cb_setPanelHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetPanelHeight_I);
			return cb_setPanelHeight_I;
		}

		static void n_SetPanelHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PanelHeight = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The IDs behind PanelHeight, mapping to getPanelHeight and setPanelHeight(I).
		/// </summary>
		static IntPtr id_getPanelHeight;
		static IntPtr id_setPanelHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getPanelHeight' and count(parameter)=0]"
		[Register ("getPanelHeight", "()I", "GetGetPanelHeightHandler")]
		public virtual unsafe int PanelHeight {
			get {
				if (id_getPanelHeight == IntPtr.Zero)
					id_getPanelHeight = JNIEnv.GetMethodID (class_ref, "getPanelHeight", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getPanelHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPanelHeight", "()I"));
				} finally {
				}
			}
			[Register ("setPanelHeight", "(I)V", "GetSetPanelHeight_IHandler")]
			set {
				if (id_setPanelHeight_I == IntPtr.Zero)
					id_setPanelHeight_I = JNIEnv.GetMethodID (class_ref, "setPanelHeight", "(I)V");
				try {

					// The int is passed to Java as-is. No range check is made here, so any limits
					// on the value are enforced, if at all, by the Java setter.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setPanelHeight_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPanelHeight", "(I)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_getScrollableViewScrollPosition;
#pragma warning disable 0169
		static Delegate GetGetScrollableViewScrollPositionHandler ()
		{
			if (cb_getScrollableViewScrollPosition == null)
				cb_getScrollableViewScrollPosition = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetScrollableViewScrollPosition);
			return cb_getScrollableViewScrollPosition;
		}

		static int n_GetScrollableViewScrollPosition (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ScrollableViewScrollPosition;
		}
#pragma warning restore 0169

		/// <summary>
		/// The getter is bound as protected, so only this type and its subclasses can read the
		/// scroll position through it.
		/// </summary>
		static IntPtr id_getScrollableViewScrollPosition;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getScrollableViewScrollPosition' and count(parameter)=0]"
		[Register ("getScrollableViewScrollPosition", "()I", "GetGetScrollableViewScrollPositionHandler")]
		protected virtual unsafe int ScrollableViewScrollPosition {
			// Read-only. The connector GetGetScrollableViewScrollPositionHandler lets a subclass
			// override the getter, and Java then calls that override.
			get {
				if (id_getScrollableViewScrollPosition == IntPtr.Zero)
					id_getScrollableViewScrollPosition = JNIEnv.GetMethodID (class_ref, "getScrollableViewScrollPosition", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getScrollableViewScrollPosition);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getScrollableViewScrollPosition", "()I"));
				} finally {
				}
			}
		}

		static Delegate cb_getShadowHeight;
#pragma warning disable 0169
		static Delegate GetGetShadowHeightHandler ()
		{
			if (cb_getShadowHeight == null)
				cb_getShadowHeight = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetShadowHeight);
			return cb_getShadowHeight;
		}

		static int n_GetShadowHeight (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ShadowHeight;
		}
#pragma warning restore 0169

		static Delegate cb_setShadowHeight_I;
#pragma warning disable 0169
		static Delegate GetSetShadowHeight_IHandler ()
		{
			if (cb_setShadowHeight_I == null)
				cb_setShadowHeight_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetShadowHeight_I);
			return cb_setShadowHeight_I;
		}

		static void n_SetShadowHeight_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShadowHeight = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The IDs for getShadowHeight and setShadowHeight(I). They are resolved against class_ref
		/// the first time they are used.
		/// </summary>
		static IntPtr id_getShadowHeight;
		static IntPtr id_setShadowHeight_I;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getShadowHeight' and count(parameter)=0]"
		[Register ("getShadowHeight", "()I", "GetGetShadowHeightHandler")]
		public virtual unsafe int ShadowHeight {
			get {
				if (id_getShadowHeight == IntPtr.Zero)
					id_getShadowHeight = JNIEnv.GetMethodID (class_ref, "getShadowHeight", "()I");
				try {

					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod (Handle, id_getShadowHeight);
					else
						return JNIEnv.CallNonvirtualIntMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getShadowHeight", "()I"));
				} finally {
				}
			}
			[Register ("setShadowHeight", "(I)V", "GetSetShadowHeight_IHandler")]
			set {
				if (id_setShadowHeight_I == IntPtr.Zero)
					id_setShadowHeight_I = JNIEnv.GetMethodID (class_ref, "setShadowHeight", "(I)V");
				try {

					// Like the other setters, this passes the int straight through to Java without
					// validating it.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setShadowHeight_I, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setShadowHeight", "(I)V"), new JValue (value));
				} finally {
				}
			}
		}

		static Delegate cb_isTouchEnabled;
#pragma warning disable 0169
		static Delegate GetIsTouchEnabledHandler ()
		{
			if (cb_isTouchEnabled == null)
				cb_isTouchEnabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsTouchEnabled);
			return cb_isTouchEnabled;
		}

		static bool n_IsTouchEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TouchEnabled;
		}
#pragma warning restore 0169

		static Delegate cb_setTouchEnabled_Z;
#pragma warning disable 0169
		static Delegate GetSetTouchEnabled_ZHandler ()
		{
			if (cb_setTouchEnabled_Z == null)
				cb_setTouchEnabled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetTouchEnabled_Z);
			return cb_setTouchEnabled_Z;
		}

		static void n_SetTouchEnabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.TouchEnabled = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The IDs for isTouchEnabled and setTouchEnabled(Z).
		/// </summary>
		static IntPtr id_isTouchEnabled;
		static IntPtr id_setTouchEnabled_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='isTouchEnabled' and count(parameter)=0]"
		[Register ("isTouchEnabled", "()Z", "GetIsTouchEnabledHandler")]
		public virtual unsafe bool TouchEnabled {
			get {
				if (id_isTouchEnabled == IntPtr.Zero)
					id_isTouchEnabled = JNIEnv.GetMethodID (class_ref, "isTouchEnabled", "()Z");
				try {

					// Reads the flag from Java on every access, so the value reflects any change
					// made on the Java side.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod (Handle, id_isTouchEnabled);
					else
						return JNIEnv.CallNonvirtualBooleanMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isTouchEnabled", "()Z"));
				} finally {
				}
			}
			[Register ("setTouchEnabled", "(Z)V", "GetSetTouchEnabled_ZHandler")]
			set {
				if (id_setTouchEnabled_Z == IntPtr.Zero)
					id_setTouchEnabled_Z = JNIEnv.GetMethodID (class_ref, "setTouchEnabled", "(Z)V");
				try {

					// Writes the flag to the Java object. For a subclass, the call skips virtual
					// dispatch by calling setTouchEnabled nonvirtually on ThresholdClass.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setTouchEnabled_Z, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setTouchEnabled", "(Z)V"), new JValue (value));
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached connector for canScroll(View, boolean, int, int, int). The signature suffix ZIII
		/// tells it apart from any other canScroll overload.
		/// </summary>
		static Delegate cb_canScroll_Landroid_view_View_ZIII;
#pragma warning disable 0169
		static Delegate GetCanScroll_Landroid_view_View_ZIIIHandler ()
		{
			if (cb_canScroll_Landroid_view_View_ZIII == null)
				cb_canScroll_Landroid_view_View_ZIII = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, int, int, int, bool>) n_CanScroll_Landroid_view_View_ZIII);
			return cb_canScroll_Landroid_view_View_ZIII;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides CanScroll. The five JNI arguments
		/// arrive in Java order: the view handle, one bool and three ints.
		/// </summary>
		static bool n_CanScroll_Landroid_view_View_ZIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3, int p4)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The view handle is wrapped as a managed View without taking ownership, because the
			// reference still belongs to the Java caller.
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The bool returned by the managed CanScroll is handed back to Java as the method's
			// result.
			bool __ret = __this.CanScroll (p0, p1, p2, p3, p4);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_canScroll_Landroid_view_View_ZIII;

		static Delegate cb_getPanelState;
#pragma warning disable 0169
		static Delegate GetGetPanelStateHandler ()
		{
			if (cb_getPanelState == null)
				cb_getPanelState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetPanelState);
			return cb_getPanelState;
		}

		/// <summary>
		/// Connector for getPanelState. The managed result is an object, so it must be turned back
		/// into a JNI handle before it can be returned to Java.
		/// </summary>
		static IntPtr n_GetPanelState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle makes a new local reference for the returned PanelState, and the
			// Java caller receives that reference.
			return JNIEnv.ToLocalJniHandle (__this.GetPanelState ());
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached ID for getPanelState, whose signature returns the nested Java enum type
		/// PanelState.
		/// </summary>
		static IntPtr id_getPanelState;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='getPanelState' and count(parameter)=0]"
		[Register ("getPanelState", "()Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;", "GetGetPanelStateHandler")]
		public virtual unsafe global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState GetPanelState ()
		{
			// The JNI signature names the Java enum with '$', which is how JNI spells nested
			// classes.
			if (id_getPanelState == IntPtr.Zero)
				id_getPanelState = JNIEnv.GetMethodID (class_ref, "getPanelState", "()Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
			try {

				// CallObjectMethod returns a local reference. TransferLocalRef hands it to
				// GetObject, so the wrapper takes over that reference and the caller does not have
				// to delete it.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (JNIEnv.CallObjectMethod  (Handle, id_getPanelState), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getPanelState", "()Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached connector for onLayout(boolean, int, int, int, int), the layout callback Java
		/// makes when a managed subclass overrides OnLayout.
		/// </summary>
		static Delegate cb_onLayout_ZIIII;
#pragma warning disable 0169
		static Delegate GetOnLayout_ZIIIIHandler ()
		{
			if (cb_onLayout_ZIIII == null)
				cb_onLayout_ZIIII = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool, int, int, int, int>) n_OnLayout_ZIIII);
			return cb_onLayout_ZIIII;
		}

		/// <summary>
		/// Forwards Java's onLayout arguments in order: the bool first, then the four ints.
		/// </summary>
		static void n_OnLayout_ZIIII (IntPtr jnienv, IntPtr native__this, bool p0, int p1, int p2, int p3, int p4)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnLayout (p0, p1, p2, p3, p4);
		}
#pragma warning restore 0169

		static IntPtr id_onLayout_ZIIII;

		static Delegate cb_onRestoreInstanceState_Landroid_os_Parcelable_;
#pragma warning disable 0169
		static Delegate GetOnRestoreInstanceState_Landroid_os_Parcelable_Handler ()
		{
			if (cb_onRestoreInstanceState_Landroid_os_Parcelable_ == null)
				cb_onRestoreInstanceState_Landroid_os_Parcelable_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnRestoreInstanceState_Landroid_os_Parcelable_);
			return cb_onRestoreInstanceState_Landroid_os_Parcelable_;
		}

		/// <summary>
		/// Entry point for Java onRestoreInstanceState(Parcelable) on managed subclasses.
		/// </summary>
		static void n_OnRestoreInstanceState_Landroid_os_Parcelable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Parcelable handle is wrapped as IParcelable without ownership transfer before it
			// is passed to the managed override.
			global::Android.OS.IParcelable p0 = global::Java.Lang.Object.GetObject<global::Android.OS.IParcelable> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnRestoreInstanceState (p0);
		}
#pragma warning restore 0169

		static IntPtr id_onRestoreInstanceState_Landroid_os_Parcelable_;

		static Delegate cb_onSaveInstanceState;
#pragma warning disable 0169
		static Delegate GetOnSaveInstanceStateHandler ()
		{
			if (cb_onSaveInstanceState == null)
				cb_onSaveInstanceState = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_OnSaveInstanceState);
			return cb_onSaveInstanceState;
		}

		/// <summary>
		/// Entry point for Java onSaveInstanceState(). The managed result is converted to a local
		/// JNI handle for Java.
		/// </summary>
		static IntPtr n_OnSaveInstanceState (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The IParcelable returned by the managed method becomes a new local reference, which
			// the Java caller takes.
			return JNIEnv.ToLocalJniHandle (__this.OnSaveInstanceState ());
		}
#pragma warning restore 0169

		static IntPtr id_onSaveInstanceState;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='onSaveInstanceState' and count(parameter)=0]"
		[Register ("onSaveInstanceState", "()Landroid/os/Parcelable;", "GetOnSaveInstanceStateHandler")]
		public virtual unsafe global::Android.OS.IParcelable OnSaveInstanceState ()
		{
			// Cached ID for the Java onSaveInstanceState, which returns a Parcelable.
			if (id_onSaveInstanceState == IntPtr.Zero)
				id_onSaveInstanceState = JNIEnv.GetMethodID (class_ref, "onSaveInstanceState", "()Landroid/os/Parcelable;");
			try {

				// The returned Parcelable local reference is wrapped with TransferLocalRef, so the
				// wrapper becomes its owner.
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelable> (JNIEnv.CallObjectMethod  (Handle, id_onSaveInstanceState), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelable> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onSaveInstanceState", "()Landroid/os/Parcelable;")), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_setDragView_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetSetDragView_Landroid_view_View_Handler ()
		{
			if (cb_setDragView_Landroid_view_View_ == null)
				cb_setDragView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetDragView_Landroid_view_View_);
			return cb_setDragView_Landroid_view_View_;
		}

		/// <summary>
		/// Connector for setDragView(View). The field and method names carry the JNI signature, so
		/// this overload stays separate from setDragView(int).
		/// </summary>
		static void n_SetDragView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetDragView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragView_Landroid_view_View_;

		static Delegate cb_setDragView_I;
#pragma warning disable 0169
		static Delegate GetSetDragView_IHandler ()
		{
			if (cb_setDragView_I == null)
				cb_setDragView_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetDragView_I);
			return cb_setDragView_I;
		}

		/// <summary>
		/// Connector for setDragView(int), the overload of the same Java method that takes an int
		/// instead of a View.
		/// </summary>
		static void n_SetDragView_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetDragView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setDragView_I;

		static Delegate cb_setGravity_I;
#pragma warning disable 0169
		static Delegate GetSetGravity_IHandler ()
		{
			if (cb_setGravity_I == null)
				cb_setGravity_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetGravity_I);
			return cb_setGravity_I;
		}

		/// <summary>
		/// Forwards Java setGravity(int) to the managed SetGravity, so a subclass override receives
		/// the int unchanged.
		/// </summary>
		static void n_SetGravity_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetGravity (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setGravity_I;

		static Delegate cb_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_;
#pragma warning disable 0169
		static Delegate GetSetPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_Handler ()
		{
			if (cb_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_ == null)
				cb_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_);
			return cb_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_;
		}

		/// <summary>
		/// Java setPanelSlideListener calls arrive here for managed subclasses.
		/// </summary>
		static void n_SetPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetObject maps the Java listener to IPanelSlideListener. A Java object that has no
			// managed peer is wrapped using the invoker type registered on the interface.
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener p0 = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPanelSlideListener (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_;

		static Delegate cb_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_;
#pragma warning disable 0169
		static Delegate GetSetPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_Handler ()
		{
			if (cb_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_ == null)
				cb_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_);
			return cb_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_;
		}

		/// <summary>
		/// Forwards Java setPanelState(PanelState) to the managed method.
		/// </summary>
		static void n_SetPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The enum handle is wrapped as the managed PanelState without taking ownership of the
			// caller's reference.
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState p0 = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetPanelState (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_;

		static Delegate cb_setParallaxOffset_I;
#pragma warning disable 0169
		static Delegate GetSetParallaxOffset_IHandler ()
		{
			if (cb_setParallaxOffset_I == null)
				cb_setParallaxOffset_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetParallaxOffset_I);
			return cb_setParallaxOffset_I;
		}

		/// <summary>
		/// Forwards Java setParallaxOffset(int) to the managed SetParallaxOffset.
		/// </summary>
		static void n_SetParallaxOffset_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetParallaxOffset (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setParallaxOffset_I;

		static Delegate cb_setScrollableView_Landroid_view_View_;
#pragma warning disable 0169
		static Delegate GetSetScrollableView_Landroid_view_View_Handler ()
		{
			if (cb_setScrollableView_Landroid_view_View_ == null)
				cb_setScrollableView_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetScrollableView_Landroid_view_View_);
			return cb_setScrollableView_Landroid_view_View_;
		}

		/// <summary>
		/// Forwards Java setScrollableView(View) to the managed method after wrapping the view
		/// handle.
		/// </summary>
		static void n_SetScrollableView_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetScrollableView (p0);
		}
#pragma warning restore 0169

		static IntPtr id_setScrollableView_Landroid_view_View_;

		static Delegate cb_smoothToBottom;
#pragma warning disable 0169
		static Delegate GetSmoothToBottomHandler ()
		{
			if (cb_smoothToBottom == null)
				cb_smoothToBottom = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SmoothToBottom);
			return cb_smoothToBottom;
		}

		/// <summary>
		/// Java calls into this when a managed subclass overrides SmoothToBottom, a protected
		/// method with no arguments and no result.
		/// </summary>
		static void n_SmoothToBottom (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SmoothToBottom ();
		}
#pragma warning restore 0169

		static IntPtr id_smoothToBottom;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='smoothToBottom' and count(parameter)=0]"
		[Register ("smoothToBottom", "()V", "GetSmoothToBottomHandler")]
		protected virtual unsafe void SmoothToBottom ()
		{
			// The method ID is looked up on first use; the signature "()V" means no arguments and
			// a void return.
			if (id_smoothToBottom == IntPtr.Zero)
				id_smoothToBottom = JNIEnv.GetMethodID (class_ref, "smoothToBottom", "()V");
			try {

				// Exact type: virtual call. Subclass: nonvirtual call, so that
				// base.SmoothToBottom() from an override runs the Java method rather than the
				// override again.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_smoothToBottom);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothToBottom", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Shared by all five panel events, so they feed a single implementor, which is the one
		/// listener handed to SetPanelSlideListener. Adding a handler to any event reuses the
		/// implementor already stored here.
		/// </summary>
		WeakReference weak_implementor_SetPanelSlideListener;

		/// <summary>
		/// Raised when Java reports onPanelAnchored to the implementor; the sender is this layout.
		/// </summary>
		public event EventHandler<SlidingUpPanelLayout.PanelAnchoredEventArgs> PanelAnchored {
			add {
				// If no implementor is stored, one is created with
				// __CreateIPanelSlideListenerImplementor and passed to SetPanelSlideListener. The
				// handler is then added to its OnPanelAnchoredHandler field.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						__CreateIPanelSlideListenerImplementor,
						SetPanelSlideListener,
						__h => __h.OnPanelAnchoredHandler += value);
			}
			remove {
				// Takes the handler off the implementor. If __IsEmpty then reports that no
				// handlers remain for any event, SetPanelSlideListener(null) detaches the listener
				// on the Java side.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor.__IsEmpty,
						__v => SetPanelSlideListener (null),
						__h => __h.OnPanelAnchoredHandler -= value);
			}
		}

		/// <summary>
		/// Same scheme as PanelAnchored. The handler goes to OnPanelCollapsedHandler on the shared
		/// implementor.
		/// </summary>
		public event EventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelCollapsedEventArgs> PanelCollapsed {
			add {
				// Adding a handler here also installs the implementor if none exists yet, so
				// PanelCollapsed can be the first event subscribed.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						__CreateIPanelSlideListenerImplementor,
						SetPanelSlideListener,
						__h => __h.OnPanelCollapsedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor.__IsEmpty,
						__v => SetPanelSlideListener (null),
						__h => __h.OnPanelCollapsedHandler -= value);
			}
		}

		/// <summary>
		/// Uses OnPanelExpandedHandler on the same implementor that the other four events share.
		/// </summary>
		public event EventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelExpandedEventArgs> PanelExpanded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						__CreateIPanelSlideListenerImplementor,
						SetPanelSlideListener,
						__h => __h.OnPanelExpandedHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor.__IsEmpty,
						__v => SetPanelSlideListener (null),
						__h => __h.OnPanelExpandedHandler -= value);
			}
		}

		/// <summary>
		/// Uses OnPanelHiddenHandler. Removing the last handler across all five events clears the
		/// Java listener.
		/// </summary>
		public event EventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelHiddenEventArgs> PanelHidden {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						__CreateIPanelSlideListenerImplementor,
						SetPanelSlideListener,
						__h => __h.OnPanelHiddenHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor.__IsEmpty,
						__v => SetPanelSlideListener (null),
						__h => __h.OnPanelHiddenHandler -= value);
			}
		}

		/// <summary>
		/// The only event that carries a float besides the view; its handler is stored in
		/// OnPanelSlideHandler.
		/// </summary>
		public event EventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelSlideEventArgs> PanelSlide {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						__CreateIPanelSlideListenerImplementor,
						SetPanelSlideListener,
						__h => __h.OnPanelSlideHandler += value);
			}
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener, global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor>(
						ref weak_implementor_SetPanelSlideListener, 
						global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListenerImplementor.__IsEmpty,
						__v => SetPanelSlideListener (null),
						__h => __h.OnPanelSlideHandler -= value);
			}
		}

		/// <summary>
		/// Passes this layout as the sender, so every event raised through the implementor reports
		/// this layout as its source.
		/// </summary>
		IPanelSlideListenerImplementor __CreateIPanelSlideListenerImplementor ()
		{
			return new IPanelSlideListenerImplementor (this);
		}

		[Register ("com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener", DoNotGenerateAcw=true)]
		internal partial class IPanelSlideListenerInvoker : global::Java.Lang.Object, IPanelSlideListener {

			/// <summary>
			/// Resolved once when the type initializes. Validate uses it to check that a handle
			/// really implements the Java listener interface.
			/// </summary>
			static IntPtr java_class_ref = JNIEnv.FindClass ("com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener");

			/// <summary>
			/// A global reference to the runtime class of the wrapped Java object. It is set in the
			/// constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Hides the base GetObject so that lookups through this type return the interface
			/// type.
			/// </summary>
			public static new IPanelSlideListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IPanelSlideListener> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java object is not an instance of the listener interface. The
			/// error message includes the actual Java class name and the expected interface name.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
							JNIEnv.GetClassNameFromInstance (handle), "com.calrato.slidinguppanel.SlidingUpPanelLayout.PanelSlideListener"));
				// Returning the handle lets Validate run inline in the constructor's base call,
				// before the base class takes the handle.
				return handle;
			}

			/// <summary>
			/// Releases the class reference before the base wrapper is disposed.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				// The zero check and the reset that follows make a second Dispose a no-op rather
				// than deleting the same global reference twice.
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// This is the wrapped object's own runtime class, not the interface class, so
			/// nonvirtual calls made through this invoker resolve against the concrete Java type.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return this.class_ref; }
			}

			/// <summary>
			/// Matches only this invoker type, so the base class treats exact invoker instances as
			/// the normal, virtually dispatched case.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return typeof (IPanelSlideListenerInvoker); }
			}

			/// <summary>
			/// Validate runs first, through the base-constructor argument, so an unsuitable handle
			/// throws before any state is set.
			/// </summary>
			public IPanelSlideListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which would be invalid once the
				// current JNI frame ends.
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// Promoting it to a global reference keeps the class usable for the invoker's
				// whole lifetime.
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists, so it is
				// deleted straight away.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_onPanelAnchored_Landroid_view_View_;
#pragma warning disable 0169
			static Delegate GetOnPanelAnchored_Landroid_view_View_Handler ()
			{
				if (cb_onPanelAnchored_Landroid_view_View_ == null)
					cb_onPanelAnchored_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPanelAnchored_Landroid_view_View_);
				return cb_onPanelAnchored_Landroid_view_View_;
			}

			/// <summary>
			/// Named in the interface's Register attribute. Java calls this when a managed
			/// IPanelSlideListener receives onPanelAnchored.
			/// </summary>
			static void n_OnPanelAnchored_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Resolves the managed listener for the Java object without taking ownership of
				// the caller's reference.
				global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPanelAnchored (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPanelAnchored_Landroid_view_View_;

			static Delegate cb_onPanelCollapsed_Landroid_view_View_;
#pragma warning disable 0169
			static Delegate GetOnPanelCollapsed_Landroid_view_View_Handler ()
			{
				if (cb_onPanelCollapsed_Landroid_view_View_ == null)
					cb_onPanelCollapsed_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPanelCollapsed_Landroid_view_View_);
				return cb_onPanelCollapsed_Landroid_view_View_;
			}

			/// <summary>
			/// Connector for onPanelCollapsed. The view handle is wrapped, and the call is then
			/// dispatched through the interface.
			/// </summary>
			static void n_OnPanelCollapsed_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPanelCollapsed (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPanelCollapsed_Landroid_view_View_;

			static Delegate cb_onPanelExpanded_Landroid_view_View_;
#pragma warning disable 0169
			static Delegate GetOnPanelExpanded_Landroid_view_View_Handler ()
			{
				if (cb_onPanelExpanded_Landroid_view_View_ == null)
					cb_onPanelExpanded_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPanelExpanded_Landroid_view_View_);
				return cb_onPanelExpanded_Landroid_view_View_;
			}

			/// <summary>
			/// Connector for onPanelExpanded, dispatched the same way through the interface.
			/// </summary>
			static void n_OnPanelExpanded_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPanelExpanded (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPanelExpanded_Landroid_view_View_;

			static Delegate cb_onPanelHidden_Landroid_view_View_;
#pragma warning disable 0169
			static Delegate GetOnPanelHidden_Landroid_view_View_Handler ()
			{
				if (cb_onPanelHidden_Landroid_view_View_ == null)
					cb_onPanelHidden_Landroid_view_View_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnPanelHidden_Landroid_view_View_);
				return cb_onPanelHidden_Landroid_view_View_;
			}

			/// <summary>
			/// Connector for onPanelHidden, dispatched the same way.
			/// </summary>
			static void n_OnPanelHidden_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPanelHidden (p0);
			}
#pragma warning restore 0169

			IntPtr id_onPanelHidden_Landroid_view_View_;

			static Delegate cb_onPanelSlide_Landroid_view_View_F;
#pragma warning disable 0169
			static Delegate GetOnPanelSlide_Landroid_view_View_FHandler ()
			{
				if (cb_onPanelSlide_Landroid_view_View_F == null)
					cb_onPanelSlide_Landroid_view_View_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_OnPanelSlide_Landroid_view_View_F);
				return cb_onPanelSlide_Landroid_view_View_F;
			}

			/// <summary>
			/// Connector for onPanelSlide(View, float). The float is passed through unchanged as
			/// the second argument.
			/// </summary>
			static void n_OnPanelSlide_Landroid_view_View_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
			{
				global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnPanelSlide (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onPanelSlide_Landroid_view_View_F;

		}


		/// <summary>
		/// Carries the view that onPanelAnchored passed to the implementor.
		/// </summary>
		public class PanelAnchoredEventArgs : global::System.EventArgs
		{
			public PanelAnchoredEventArgs (global::Android.Views.View p0)
			{
				this.p0 = p0;
			}
			global::Android.Views.View p0;
		}

		/// <summary>
		/// Carries the view from onPanelCollapsed.
		/// </summary>
		public class PanelCollapsedEventArgs : global::System.EventArgs
		{
			public PanelCollapsedEventArgs (global::Android.Views.View p0)
			{
				this.p0 = p0;
			}
			global::Android.Views.View p0;
		}

		/// <summary>
		/// Carries the view from onPanelExpanded.
		/// </summary>
		public class PanelExpandedEventArgs : global::System.EventArgs
		{
			public PanelExpandedEventArgs (global::Android.Views.View p0)
			{
				this.p0 = p0;
			}
			global::Android.Views.View p0;
		}

		/// <summary>
		/// Carries the view from onPanelHidden.
		/// </summary>
		public class PanelHiddenEventArgs : global::System.EventArgs
		{
			public PanelHiddenEventArgs (global::Android.Views.View p0)
			{
				this.p0 = p0;
			}
			global::Android.Views.View p0;
		}

		/// <summary>
		/// The only event-args type with two values: the view and the float that onPanelSlide
		/// passed with it.
		/// </summary>
		public class PanelSlideEventArgs : global::System.EventArgs
		{

			/// <summary>
			/// Keeps both arguments in Java call order: the view in p0 and the float in p1.
			/// </summary>
			public PanelSlideEventArgs (global::Android.Views.View p0, float p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			global::Android.Views.View p0;
			float p1;
		}

		/// <summary>
		/// Registers a Java class name for this type, so a Java object exists that Java code can
		/// call as a PanelSlideListener and that forwards to this managed object.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/calrato/slidinguppanel/SlidingUpPanelLayout_PanelSlideListenerImplementor")]
		internal sealed class IPanelSlideListenerImplementor : global::Java.Lang.Object, IPanelSlideListener {
			/// <summary>
			/// The object passed as sender to every handler. In this file it is always the
			/// SlidingUpPanelLayout that created the implementor.
			/// </summary>
			object sender;

			/// <summary>
			/// Public fields rather than events, so that the layout's event accessors can combine
			/// and remove delegates on them directly.
			/// </summary>
			public EventHandler<PanelAnchoredEventArgs> OnPanelAnchoredHandler;
			public EventHandler<PanelCollapsedEventArgs> OnPanelCollapsedHandler;
			public EventHandler<PanelExpandedEventArgs> OnPanelExpandedHandler;
			public EventHandler<PanelHiddenEventArgs> OnPanelHiddenHandler;
			public EventHandler<PanelSlideEventArgs> OnPanelSlideHandler;

			/// <summary>
			/// StartCreateInstance sets up the Java peer and TransferLocalRef gives its reference
			/// to this wrapper. FinishCreateInstance then runs the Java "()V" constructor.
			/// </summary>
			public IPanelSlideListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/calrato/slidinguppanel/SlidingUpPanelLayout_PanelSlideListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java constructor only after the managed wrapper is bound to the handle,
				// so any callback made during construction finds this object.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				 // Stored last; each callback reads this field when it raises an event.
				 this.sender = sender;
			}

			public void OnPanelAnchored (global::Android.Views.View p0)
			{
				// Copying the delegate to a local first means a handler removed between the null
				// check and the call cannot cause a null invocation.
				var __h = OnPanelAnchoredHandler;
				if (__h != null)
					__h (sender, new PanelAnchoredEventArgs (p0));
			}

			public void OnPanelCollapsed (global::Android.Views.View p0)
			{
				// Same copy-then-check pattern. With no collapsed handlers the callback does
				// nothing.
				var __h = OnPanelCollapsedHandler;
				if (__h != null)
					__h (sender, new PanelCollapsedEventArgs (p0));
			}

			public void OnPanelExpanded (global::Android.Views.View p0)
			{
				// Raises PanelExpanded only when at least one handler is attached.
				var __h = OnPanelExpandedHandler;
				if (__h != null)
					__h (sender, new PanelExpandedEventArgs (p0));
			}

			public void OnPanelHidden (global::Android.Views.View p0)
			{
				// Raises PanelHidden only when at least one handler is attached.
				var __h = OnPanelHiddenHandler;
				if (__h != null)
					__h (sender, new PanelHiddenEventArgs (p0));
			}

			public void OnPanelSlide (global::Android.Views.View p0, float p1)
			{
				// Wraps both Java arguments in PanelSlideEventArgs before invoking the handlers.
				var __h = OnPanelSlideHandler;
				if (__h != null)
					__h (sender, new PanelSlideEventArgs (p0, p1));
			}

			/// <summary>
			/// The test the event remove accessors pass in to decide when to clear the Java
			/// listener.
			/// </summary>
			internal static bool __IsEmpty (IPanelSlideListenerImplementor value)
			{
				// True only when all five handler fields are null. For example, with one
				// PanelSlide handler, removing it makes every field null, so the result is true
				// and SetPanelSlideListener(null) follows.
				return value.OnPanelAnchoredHandler == null && value.OnPanelCollapsedHandler == null && value.OnPanelExpandedHandler == null && value.OnPanelHiddenHandler == null && value.OnPanelSlideHandler == null;
			}
		}

		/// <summary>
		/// The third argument maps the Java interface to IPanelSlideListenerInvoker, so Java
		/// listeners with no managed peer are wrapped by that type.
		/// </summary>
		[global::Android.Runtime.Register ("com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener", "", "Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker")]
		public interface IPanelSlideListener : global::Android.Runtime.IJavaObject, global::System.IDisposable {
			/// <summary>
			/// Each method's Register entry names its connector in the invoker type, so a managed
			/// implementation receives Java calls to onPanelAnchored.
			/// </summary>
			[Register ("onPanelAnchored", "(Landroid/view/View;)V", "GetOnPanelAnchored_Landroid_view_View_Handler:Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker, MySlidingUpPanel")]
			void OnPanelAnchored (global::Android.Views.View p0);

			/// <summary>
			/// Bound to onPanelCollapsed(View).
			/// </summary>
			[Register ("onPanelCollapsed", "(Landroid/view/View;)V", "GetOnPanelCollapsed_Landroid_view_View_Handler:Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker, MySlidingUpPanel")]
			void OnPanelCollapsed (global::Android.Views.View p0);

			/// <summary>
			/// Bound to onPanelExpanded(View).
			/// </summary>
			[Register ("onPanelExpanded", "(Landroid/view/View;)V", "GetOnPanelExpanded_Landroid_view_View_Handler:Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker, MySlidingUpPanel")]
			void OnPanelExpanded (global::Android.Views.View p0);

			/// <summary>
			/// Bound to onPanelHidden(View).
			/// </summary>
			[Register ("onPanelHidden", "(Landroid/view/View;)V", "GetOnPanelHidden_Landroid_view_View_Handler:Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker, MySlidingUpPanel")]
			void OnPanelHidden (global::Android.Views.View p0);

			/// <summary>
			/// Bound to onPanelSlide(View, float); the Java signature ends in F for the float
			/// argument.
			/// </summary>
			[Register ("onPanelSlide", "(Landroid/view/View;F)V", "GetOnPanelSlide_Landroid_view_View_FHandler:Com.Calrato.Slidinguppanel.SlidingUpPanelLayout/IPanelSlideListenerInvoker, MySlidingUpPanel")]
			void OnPanelSlide (global::Android.Views.View p0, float p1);

		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout.PanelState']"
		[Register ("com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState", DoNotGenerateAcw=true)]
		public sealed class PanelState : global::Java.Lang.Enum {

			/// <summary>
			/// Cached global reference to the Java enum class. The new modifier hides the base enum
			/// type's member of the same name.
			/// </summary>
			internal static new IntPtr java_class_handle;
			/// <summary>
			/// Resolves the enum class on first access and reuses the cached handle afterwards.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState", ref java_class_handle);
				}
			}

			/// <summary>
			/// Nonvirtual calls resolve against the Java enum class itself.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (PanelState); }
			}

			/// <summary>
			/// Internal, so managed code obtains instances only through the static constants,
			/// Values, ValueOf, or methods that return a PanelState.
			/// </summary>
			internal PanelState (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static IntPtr id_valueOf_Ljava_lang_String_;
			static IntPtr id_values;
			/// <summary>
			/// Static field IDs are cached lazily, one per enum constant, in the same way as method
			/// IDs.
			/// </summary>
			static IntPtr ANCHORED_jfieldId;
			[Register ("ANCHORED")]
			public static global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState Anchored {
				get {
					// The field ID is looked up only once; the field's value is read from Java on
					// every access.
					if (ANCHORED_jfieldId == IntPtr.Zero)
						ANCHORED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "ANCHORED", "Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
					// GetStaticObjectField returns a local reference to the Java constant.
					IntPtr __result = JNIEnv.GetStaticObjectField (class_ref, ANCHORED_jfieldId);
					// TransferLocalRef lets the wrapper take over that local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (__result, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr COLLAPSED_jfieldId;
			[Register ("COLLAPSED")]
			public static global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState Collapsed {
				get {
					// Same lazy lookup as for Anchored, here for the COLLAPSED field.
					if (COLLAPSED_jfieldId == IntPtr.Zero)
						COLLAPSED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "COLLAPSED", "Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
					IntPtr __result = JNIEnv.GetStaticObjectField (class_ref, COLLAPSED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (__result, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr DRAGGING_jfieldId;
			[Register ("DRAGGING")]
			public static global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState Dragging {
				get {
					// Lazy lookup of the DRAGGING static field.
					if (DRAGGING_jfieldId == IntPtr.Zero)
						DRAGGING_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "DRAGGING", "Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
					IntPtr __result = JNIEnv.GetStaticObjectField (class_ref, DRAGGING_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (__result, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr EXPANDED_jfieldId;
			[Register ("EXPANDED")]
			public static global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState Expanded {
				get {
					// Lazy lookup of the EXPANDED static field.
					if (EXPANDED_jfieldId == IntPtr.Zero)
						EXPANDED_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "EXPANDED", "Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
					IntPtr __result = JNIEnv.GetStaticObjectField (class_ref, EXPANDED_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (__result, JniHandleOwnership.TransferLocalRef);
				}
			}

			static IntPtr HIDDEN_jfieldId;
			[Register ("HIDDEN")]
			public static global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState Hidden {
				get {
					// Lazy lookup of the HIDDEN static field.
					if (HIDDEN_jfieldId == IntPtr.Zero)
						HIDDEN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "HIDDEN", "Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
					IntPtr __result = JNIEnv.GetStaticObjectField (class_ref, HIDDEN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (__result, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout.PanelState']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;", "")]
			public static unsafe global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState[] Values ()
			{
				// Static method IDs are resolved with GetStaticMethodID and called on the class
				// rather than on an instance.
				if (id_values == IntPtr.Zero)
					id_values = JNIEnv.GetStaticMethodID (class_ref, "values", "()[Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
				try {
					// GetArray converts the returned Java array, taking its local reference, into
					// a managed PanelState array.
					return (global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState[]) JNIEnv.GetArray (JNIEnv.CallStaticObjectMethod  (class_ref, id_values), JniHandleOwnership.TransferLocalRef, typeof (global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState));
				} finally {
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout.PanelState']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;", "")]
			public static unsafe global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState ValueOf (string p0)
			{
				// Cached ID for the static valueOf(String) on the enum class.
				if (id_valueOf_Ljava_lang_String_ == IntPtr.Zero)
					id_valueOf_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "valueOf", "(Ljava/lang/String;)Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;");
				// Creates a Java string from p0. The string is a local reference, so it must be
				// deleted once the call returns.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					// A Java exception from valueOf, for example for a name that matches no
					// constant, surfaces here. The finally block still runs in that case.
					return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState> (JNIEnv.CallStaticObjectMethod  (class_ref, id_valueOf_Ljava_lang_String_, new JValue (native_p0)), JniHandleOwnership.TransferLocalRef);
				} finally {
					// Deletes the temporary string whether valueOf returned or threw, so repeated
					// calls do not build up local references.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
