/*
 * Binds a Java drag-helper class and its abstract nested Callback class to C# over JNI, so C# can
 * call the Java methods and Java can call into C# overrides. Calls from C# go through properties
 * and methods that look up a Java method ID once, cache it in a static field and invoke it on the
 * wrapped object's Handle. Calls from Java enter through static n_ functions, each wrapped in a
 * delegate that a Get...Handler method builds lazily. Each n_ function maps the raw Java receiver
 * back to its managed peer and calls the virtual member, so a C# subclass override runs. Callback
 * subclasses create their Java peer in the public constructor, and CallbackInvoker gives the
 * abstract Callback a concrete type for wrapping existing Java references.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;
using Android.Views;

namespace Com.Calrato.Slidinguppanel {
	[Register ("com/calrato/slidinguppanel/ViewDragHelper", DoNotGenerateAcw=true)]
	public partial class ViewDragHelper : Java.Lang.Object {

		/// <summary>
		/// Cached JNI class reference for the outer Java type. It starts as IntPtr.Zero, and
		/// JNIEnv.FindClass fills it through the ref argument on the first lookup and hands back
		/// the stored value after that. It is static, so every instance and every method-ID lookup
		/// in this class shares one class handle.
		/// </summary>
		internal static IntPtr java_class_handle;

		/// <summary>
		/// Wraps a Java object that already exists rather than creating one. The runtime calls it
		/// when a Java reference of this type crosses into C#, and transfer says whether the new
		/// peer takes over a local reference or leaves ownership with the caller.
		/// </summary>
		protected ViewDragHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each method-ID lookup below resolves against this value, so all cached IDs belong to the
		/// same Java class.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("com/calrato/slidinguppanel/ViewDragHelper", ref java_class_handle);
			}
		}

		/// <summary>
		/// Works with ThresholdType to choose how each call reaches Java. When the runtime type is
		/// exactly ViewDragHelper, the virtual JNI call is made. For a managed subclass the call is
		/// made nonvirtually against this class, so Java runs its own implementation. Without that,
		/// dispatch could return to the C# override, and an override that calls base would recurse
		/// without end.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// The exact type that every member below compares with GetType(). An instance of any
		/// subclass fails that test and takes the nonvirtual branch.
		/// </summary>
		protected override Type ThresholdType {
			get { return typeof (ViewDragHelper); }
		}

		/// <summary>
		/// Every bound Java method gets up to three statics. cb_ holds the delegate passed to
		/// native registration, del_ holds the plain managed delegate it wraps, and id_ caches the
		/// jmethodID for outgoing calls. All three start as null or IntPtr.Zero and are filled on
		/// first use.
		/// </summary>
		static Delegate cb_getActivePointerId;
		static IntPtr id_getActivePointerId;
		static Func<IntPtr, IntPtr, int> del_getActivePointerId;

		/// <summary>
		/// The getter's Register attribute names this method as its handler. The runtime calls it
		/// while registering natives for a managed subclass, which links Java's getActivePointerId
		/// to the C# property. JNINativeWrapper.CreateDelegate wraps the delegate so that an
		/// exception thrown in C# is passed on to Java instead of unwinding through the native
		/// frame.
		/// </summary>
		static Delegate GetGetActivePointerIdHandler ()
		{
			// Later calls skip the building step and return the stored delegate, so registration
			// always receives the same object.
			if (cb_getActivePointerId == null) {
				if (del_getActivePointerId == null)
					del_getActivePointerId = new Func<IntPtr, IntPtr, int> (n_GetActivePointerId);
				cb_getActivePointerId = JNINativeWrapper.CreateDelegate (del_getActivePointerId);
			}
			return cb_getActivePointerId;
		}

		/// <summary>
		/// Entry point from Java. jnienv is the calling thread's JNIEnv and native__this is the
		/// Java receiver. GetObject finds or makes the managed peer using DoNotTransfer, because
		/// the JNI frame owns that local reference. The value comes from the virtual property, so a
		/// subclass override supplies what Java receives.
		/// </summary>
		static int n_GetActivePointerId (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ActivePointerId;
		}

		public virtual int ActivePointerId {
			[Register ("getActivePointerId", "()I", "GetGetActivePointerIdHandler")]
			get {
				// The ID is resolved once against class_ref and reused. A jmethodID stays valid
				// while its class is loaded, so one static is enough for every instance.
				if (id_getActivePointerId == IntPtr.Zero) {
					id_getActivePointerId = JNIEnv.GetMethodID (class_ref, "getActivePointerId", "()I");
				}

				try {
					// The cached ID is used only on the exact-type path. On the subclass path the
					// ID is looked up again against ThresholdClass on every call and invoked
					// nonvirtually, which runs the Java class's own getActivePointerId.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getActivePointerId);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getActivePointerId", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Same three statics, here for a method that returns a Java object reference instead of a
		/// primitive.
		/// </summary>
		static Delegate cb_getCapturedView;
		static IntPtr id_getCapturedView;
		static Func<IntPtr, IntPtr, IntPtr> del_getCapturedView;

		/// <summary>
		/// Builds the delegate once that links Java getCapturedView to the C# CapturedView getter,
		/// with exception marshalling added by JNINativeWrapper.
		/// </summary>
		static Delegate GetGetCapturedViewHandler ()
		{
			if (cb_getCapturedView == null) {
				if (del_getCapturedView == null)
					del_getCapturedView = new Func<IntPtr, IntPtr, IntPtr> (n_GetCapturedView);
				cb_getCapturedView = JNINativeWrapper.CreateDelegate (del_getCapturedView);
			}
			return cb_getCapturedView;
		}

		/// <summary>
		/// Object results need one more step than primitive results before they go back to Java.
		/// </summary>
		static IntPtr n_GetCapturedView (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the view's Java object, and the
			// JNI frame releases it when the native call returns. A null CapturedView becomes
			// IntPtr.Zero, which Java reads as null.
			return JNIEnv.ToLocalJniHandle (__this.CapturedView);
		}

		/// <summary>
		/// Signature ()Landroid/view/View; means no arguments and an android.view.View result.
		/// </summary>
		public virtual global::Android.Views.View CapturedView {
			[Register ("getCapturedView", "()Landroid/view/View;", "GetGetCapturedViewHandler")]
			get {
				// Cached on first read. Both branches below wrap the returned reference the same
				// way.
				if (id_getCapturedView == IntPtr.Zero) {
					id_getCapturedView = JNIEnv.GetMethodID (class_ref, "getCapturedView", "()Landroid/view/View;");
				}

				try {
					// CallObjectMethod returns a local reference. GetObject with TransferLocalRef
					// wraps it and takes over the job of deleting it, and returns null when Java
					// returned null.
					if (GetType () == ThresholdType)
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_getCapturedView), JniHandleOwnership.TransferLocalRef);
					else
						return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getCapturedView", "()Landroid/view/View;")), JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Statics for getEdgeSize, an int getter with the same layout as the other int properties.
		/// </summary>
		static Delegate cb_getEdgeSize;
		static IntPtr id_getEdgeSize;
		static Func<IntPtr, IntPtr, int> del_getEdgeSize;

		/// <summary>
		/// Creates the getEdgeSize handler on first request and caches it in cb_getEdgeSize.
		/// </summary>
		static Delegate GetGetEdgeSizeHandler ()
		{
			if (cb_getEdgeSize == null) {
				if (del_getEdgeSize == null)
					del_getEdgeSize = new Func<IntPtr, IntPtr, int> (n_GetEdgeSize);
				cb_getEdgeSize = JNINativeWrapper.CreateDelegate (del_getEdgeSize);
			}
			return cb_getEdgeSize;
		}

		/// <summary>
		/// Returns the subclass's EdgeSize to Java as a plain int, so no references need managing.
		/// </summary>
		static int n_GetEdgeSize (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.EdgeSize;
		}

		/// <summary>
		/// Wraps Java getEdgeSize with signature ()I, cached on first use in id_getEdgeSize.
		/// </summary>
		public virtual int EdgeSize {
			[Register ("getEdgeSize", "()I", "GetGetEdgeSizeHandler")]
			get {
				if (id_getEdgeSize == IntPtr.Zero) {
					id_getEdgeSize = JNIEnv.GetMethodID (class_ref, "getEdgeSize", "()I");
				}

				try {
					// Virtual call for an exact ViewDragHelper. Nonvirtual call with a fresh ID
					// lookup for any subclass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getEdgeSize);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getEdgeSize", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Statics for isDragging, whose boolean result is declared as bool in the delegate type.
		/// </summary>
		static Delegate cb_isDragging;
		static IntPtr id_isDragging;
		static Func<IntPtr, IntPtr, bool> del_isDragging;

		/// <summary>
		/// Lazily builds the handler that the IsDragging getter's Register attribute names.
		/// </summary>
		static Delegate GetIsDraggingHandler ()
		{
			if (cb_isDragging == null) {
				if (del_isDragging == null)
					del_isDragging = new Func<IntPtr, IntPtr, bool> (n_IsDragging);
				cb_isDragging = JNINativeWrapper.CreateDelegate (del_isDragging);
			}
			return cb_isDragging;
		}

		/// <summary>
		/// Java's jboolean arrives and leaves as a C# bool. The virtual IsDragging decides the
		/// answer.
		/// </summary>
		static bool n_IsDragging (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsDragging;
		}

		/// <summary>
		/// Signature ()Z marks a boolean result, so the Boolean forms of the JNI call helpers are
		/// used.
		/// </summary>
		public virtual bool IsDragging {
			[Register ("isDragging", "()Z", "GetIsDraggingHandler")]
			get {
				if (id_isDragging == IntPtr.Zero) {
					id_isDragging = JNIEnv.GetMethodID (class_ref, "isDragging", "()Z");
				}

				try {
					// Same dispatch rule as the other members: exact type calls virtually,
					// subclass calls nonvirtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_isDragging);
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isDragging", "()Z"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Only the handler delegates for the getter are declared here. The getter's method ID is
		/// in id_getMinVelocity, next to the property.
		/// </summary>
		static Delegate cb_getMinVelocity;
		static Func<IntPtr, IntPtr, float> del_getMinVelocity;
#pragma warning disable 0169
		/// <summary>
		/// Named by the MinVelocity getter's Register attribute. It builds the float-returning
		/// delegate once.
		/// </summary>
		static Delegate GetGetMinVelocityHandler ()
		{
			if (cb_getMinVelocity == null) {
				if (del_getMinVelocity == null)
					del_getMinVelocity = new Func<IntPtr, IntPtr, float> (n_GetMinVelocity);
				cb_getMinVelocity = JNINativeWrapper.CreateDelegate (del_getMinVelocity);
			}
			return cb_getMinVelocity;
		}

		/// <summary>
		/// A Java float maps directly to a C# float. The subclass's MinVelocity getter supplies the
		/// value.
		/// </summary>
		static float n_GetMinVelocity (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.MinVelocity;
		}
#pragma warning restore 0169

		/// <summary>
		/// A separate delegate pair for the setter, because Java has getMinVelocity and
		/// setMinVelocity as two distinct methods to register.
		/// </summary>
		static Delegate cb_setMinVelocity_F;
		static Action<IntPtr, IntPtr, float> del_setMinVelocity_F;
#pragma warning disable 0169
		/// <summary>
		/// Named by the setter's Register attribute. It uses Action because setMinVelocity returns
		/// void.
		/// </summary>
		static Delegate GetSetMinVelocity_FHandler ()
		{
			if (cb_setMinVelocity_F == null) {
				if (del_setMinVelocity_F == null)
					del_setMinVelocity_F = new Action<IntPtr, IntPtr, float> (n_SetMinVelocity_F);
				cb_setMinVelocity_F = JNINativeWrapper.CreateDelegate (del_setMinVelocity_F);
			}
			return cb_setMinVelocity_F;
		}

		/// <summary>
		/// Writes through the virtual setter, so a subclass override receives the float Java passed
		/// in as p0.
		/// </summary>
		static void n_SetMinVelocity_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.MinVelocity = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// One cached ID for each accessor, each filled the first time that accessor runs.
		/// </summary>
		static IntPtr id_getMinVelocity;
		static IntPtr id_setMinVelocity_F;
		/// <summary>
		/// One C# property maps to two Java methods. Each accessor has its own Register attribute,
		/// so a subclass can override the getter and the setter separately.
		/// </summary>
		public virtual float MinVelocity {
			[Register ("getMinVelocity", "()F", "GetGetMinVelocityHandler")]
			get {
				// Signature ()F: no arguments, float result.
				if (id_getMinVelocity == IntPtr.Zero)
					id_getMinVelocity = JNIEnv.GetMethodID (class_ref, "getMinVelocity", "()F");
				try {

					// The getter uses the same exact-type test as every other member.
					if (GetType () == ThresholdType)
						return JNIEnv.CallFloatMethod  (Handle, id_getMinVelocity);
					else
						return JNIEnv.CallNonvirtualFloatMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getMinVelocity", "()F"));
				} finally {
				}
			}
			// Maps the setter to Java setMinVelocity through the handler above.
			[Register ("setMinVelocity", "(F)V", "GetSetMinVelocity_FHandler")]
			set {
				// Signature (F)V: one float argument, no result.
				if (id_setMinVelocity_F == IntPtr.Zero)
					id_setMinVelocity_F = JNIEnv.GetMethodID (class_ref, "setMinVelocity", "(F)V");
				try {

					// The float is wrapped in a JValue, the argument form JNI calls take, and the
					// same JValue is passed on both branches.
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_setMinVelocity_F, new JValue (value));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setMinVelocity", "(F)V"), new JValue (value));
				} finally {
				}
			}
		}

		/// <summary>
		/// Statics for getTouchSlop, another int getter.
		/// </summary>
		static Delegate cb_getTouchSlop;
		static IntPtr id_getTouchSlop;
		static Func<IntPtr, IntPtr, int> del_getTouchSlop;

		/// <summary>
		/// Builds the getTouchSlop handler on first request.
		/// </summary>
		static Delegate GetGetTouchSlopHandler ()
		{
			if (cb_getTouchSlop == null) {
				if (del_getTouchSlop == null)
					del_getTouchSlop = new Func<IntPtr, IntPtr, int> (n_GetTouchSlop);
				cb_getTouchSlop = JNINativeWrapper.CreateDelegate (del_getTouchSlop);
			}
			return cb_getTouchSlop;
		}

		/// <summary>
		/// Hands Java the int from the possibly overridden TouchSlop property.
		/// </summary>
		static int n_GetTouchSlop (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.TouchSlop;
		}

		/// <summary>
		/// Reads Java getTouchSlop, signature ()I.
		/// </summary>
		public virtual int TouchSlop {
			[Register ("getTouchSlop", "()I", "GetGetTouchSlopHandler")]
			get {
				if (id_getTouchSlop == IntPtr.Zero) {
					id_getTouchSlop = JNIEnv.GetMethodID (class_ref, "getTouchSlop", "()I");
				}

				try {
					// The exact type calls the cached ID. A subclass looks the ID up again and
					// calls nonvirtually.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getTouchSlop);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getTouchSlop", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Statics for getViewDragState, returned to C# as a plain int.
		/// </summary>
		static Delegate cb_getViewDragState;
		static IntPtr id_getViewDragState;
		static Func<IntPtr, IntPtr, int> del_getViewDragState;

		/// <summary>
		/// Creates and caches the getViewDragState handler.
		/// </summary>
		static Delegate GetGetViewDragStateHandler ()
		{
			if (cb_getViewDragState == null) {
				if (del_getViewDragState == null)
					del_getViewDragState = new Func<IntPtr, IntPtr, int> (n_GetViewDragState);
				cb_getViewDragState = JNINativeWrapper.CreateDelegate (del_getViewDragState);
			}
			return cb_getViewDragState;
		}

		/// <summary>
		/// Returns the managed ViewDragState to Java unchanged.
		/// </summary>
		static int n_GetViewDragState (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ViewDragState;
		}

		/// <summary>
		/// Reads Java getViewDragState, signature ()I. The int passes through as the Java side
		/// returns it.
		/// </summary>
		public virtual int ViewDragState {
			[Register ("getViewDragState", "()I", "GetGetViewDragStateHandler")]
			get {
				if (id_getViewDragState == IntPtr.Zero) {
					id_getViewDragState = JNIEnv.GetMethodID (class_ref, "getViewDragState", "()I");
				}

				try {
					// Dispatch follows the ThresholdType rule described on ThresholdClass.
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getViewDragState);
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewDragState", "()I"));
				} finally {
				}
			}
		}

		/// <summary>
		/// Statics for abort. The delegate is an Action because the method takes no arguments and
		/// returns void.
		/// </summary>
		static Delegate cb_abort;
		static IntPtr id_abort;
		static Action<IntPtr, IntPtr> del_abort;

		/// <summary>
		/// Builds the abort handler once for native registration.
		/// </summary>
		static Delegate GetAbortHandler ()
		{
			if (cb_abort == null) {
				if (del_abort == null)
					del_abort = new Action<IntPtr, IntPtr> (n_Abort);
				cb_abort = JNINativeWrapper.CreateDelegate (del_abort);
			}
			return cb_abort;
		}

		/// <summary>
		/// Void callback: nothing is returned to Java. The call runs the managed Abort, which a
		/// subclass may override.
		/// </summary>
		static void n_Abort (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Abort ();
		}

		/// <summary>
		/// Calls Java abort(), signature ()V.
		/// </summary>
		[Register ("abort", "()V", "GetAbortHandler")]
		public virtual void Abort ()
		{
			// The method ID is cached on the first Abort call.
			if (id_abort == IntPtr.Zero) {
				id_abort = JNIEnv.GetMethodID (class_ref, "abort", "()V");
			}

			try {
				// CallVoidMethod for the exact type, CallNonvirtualVoidMethod against
				// ThresholdClass for a subclass.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_abort);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "abort", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// The field names encode the method name and the JNI signature: a View, a boolean and four
		/// ints, returning a boolean.
		/// </summary>
		static Delegate cb_canScroll_Landroid_view_View_ZIIII;
		static IntPtr id_canScroll_Landroid_view_View_ZIIII;
		static Func<IntPtr, IntPtr, IntPtr, bool, int, int, int, int, bool> del_canScroll_Landroid_view_View_ZIIII;

		/// <summary>
		/// Builds the eight-parameter delegate once. The first two parameters are the JNIEnv and
		/// the receiver, as in every handler.
		/// </summary>
		static Delegate GetCanScroll_Landroid_view_View_ZIIIIHandler ()
		{
			if (cb_canScroll_Landroid_view_View_ZIIII == null) {
				if (del_canScroll_Landroid_view_View_ZIIII == null)
					del_canScroll_Landroid_view_View_ZIIII = new Func<IntPtr, IntPtr, IntPtr, bool, int, int, int, int, bool> (n_CanScroll_Landroid_view_View_ZIIII);
				cb_canScroll_Landroid_view_View_ZIIII = JNINativeWrapper.CreateDelegate (del_canScroll_Landroid_view_View_ZIIII);
			}
			return cb_canScroll_Landroid_view_View_ZIIII;
		}

		/// <summary>
		/// native_p0 is a Java View reference. GetObject wraps it without taking ownership and
		/// gives null for a null reference. p1 to p5 arrive as C# bool and int values. CanScroll's
		/// result goes back to Java as a boolean.
		/// </summary>
		static bool n_CanScroll_Landroid_view_View_ZIIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, int p2, int p3, int p4, int p5)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.CanScroll (p0, p1, p2, p3, p4, p5);
			return __ret;
		}

		/// <summary>
		/// Statics for cancel, a void method with no arguments.
		/// </summary>
		static Delegate cb_cancel;
		static IntPtr id_cancel;
		static Action<IntPtr, IntPtr> del_cancel;

		/// <summary>
		/// Builds the cancel handler once.
		/// </summary>
		static Delegate GetCancelHandler ()
		{
			if (cb_cancel == null) {
				if (del_cancel == null)
					del_cancel = new Action<IntPtr, IntPtr> (n_Cancel);
				cb_cancel = JNINativeWrapper.CreateDelegate (del_cancel);
			}
			return cb_cancel;
		}

		/// <summary>
		/// Runs the managed Cancel for calls made from Java.
		/// </summary>
		static void n_Cancel (IntPtr jnienv, IntPtr native__this)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Cancel ();
		}

		/// <summary>
		/// Calls Java cancel(), signature ()V.
		/// </summary>
		[Register ("cancel", "()V", "GetCancelHandler")]
		public virtual void Cancel ()
		{
			if (id_cancel == IntPtr.Zero) {
				id_cancel = JNIEnv.GetMethodID (class_ref, "cancel", "()V");
			}

			try {
				// Exact type calls virtually, subclass calls nonvirtually against the bound class.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_cancel);
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cancel", "()V"));
			} finally {
			}
		}

		/// <summary>
		/// Statics for captureChildView, which takes a View and an int and returns void.
		/// </summary>
		static Delegate cb_captureChildView_Landroid_view_View_I;
		static IntPtr id_captureChildView_Landroid_view_View_I;
		static Action<IntPtr, IntPtr, IntPtr, int> del_captureChildView_Landroid_view_View_I;

		/// <summary>
		/// Builds the captureChildView handler on first request.
		/// </summary>
		static Delegate GetCaptureChildView_Landroid_view_View_IHandler ()
		{
			if (cb_captureChildView_Landroid_view_View_I == null) {
				if (del_captureChildView_Landroid_view_View_I == null)
					del_captureChildView_Landroid_view_View_I = new Action<IntPtr, IntPtr, IntPtr, int> (n_CaptureChildView_Landroid_view_View_I);
				cb_captureChildView_Landroid_view_View_I = JNINativeWrapper.CreateDelegate (del_captureChildView_Landroid_view_View_I);
			}
			return cb_captureChildView_Landroid_view_View_I;
		}

		/// <summary>
		/// Wraps the View argument, then passes it on with the int p1 to CaptureChildView. Nothing
		/// is returned.
		/// </summary>
		static void n_CaptureChildView_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CaptureChildView (p0, p1);
		}

		/// <summary>
		/// checkTouchSlop has two Java overloads. The _I and _II suffixes keep their statics and
		/// handlers apart: one takes one int and the other takes two.
		/// </summary>
		static Delegate cb_checkTouchSlop_I;
		static IntPtr id_checkTouchSlop_I;
		static Func<IntPtr, IntPtr, int, bool> del_checkTouchSlop_I;

		/// <summary>
		/// Handler for the one-int overload.
		/// </summary>
		static Delegate GetCheckTouchSlop_IHandler ()
		{
			if (cb_checkTouchSlop_I == null) {
				if (del_checkTouchSlop_I == null)
					del_checkTouchSlop_I = new Func<IntPtr, IntPtr, int, bool> (n_CheckTouchSlop_I);
				cb_checkTouchSlop_I = JNINativeWrapper.CreateDelegate (del_checkTouchSlop_I);
			}
			return cb_checkTouchSlop_I;
		}

		/// <summary>
		/// Passes the single int to CheckTouchSlop and returns its bool to Java.
		/// </summary>
		static bool n_CheckTouchSlop_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckTouchSlop (p0);
		}

		/// <summary>
		/// Statics for the two-int checkTouchSlop overload.
		/// </summary>
		static Delegate cb_checkTouchSlop_II;
		static IntPtr id_checkTouchSlop_II;
		static Func<IntPtr, IntPtr, int, int, bool> del_checkTouchSlop_II;

		/// <summary>
		/// Handler for the two-int overload, cached separately so each overload binds to its own
		/// delegate.
		/// </summary>
		static Delegate GetCheckTouchSlop_IIHandler ()
		{
			if (cb_checkTouchSlop_II == null) {
				if (del_checkTouchSlop_II == null)
					del_checkTouchSlop_II = new Func<IntPtr, IntPtr, int, int, bool> (n_CheckTouchSlop_II);
				cb_checkTouchSlop_II = JNINativeWrapper.CreateDelegate (del_checkTouchSlop_II);
			}
			return cb_checkTouchSlop_II;
		}

		/// <summary>
		/// Calls the two-argument CheckTouchSlop, keeping p0 and p1 in order.
		/// </summary>
		static bool n_CheckTouchSlop_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CheckTouchSlop (p0, p1);
		}

		/// <summary>
		/// Statics for continueSettling, which takes a boolean and returns a boolean.
		/// </summary>
		static Delegate cb_continueSettling_Z;
		static IntPtr id_continueSettling_Z;
		static Func<IntPtr, IntPtr, bool, bool> del_continueSettling_Z;

		/// <summary>
		/// Builds the continueSettling handler once.
		/// </summary>
		static Delegate GetContinueSettling_ZHandler ()
		{
			if (cb_continueSettling_Z == null) {
				if (del_continueSettling_Z == null)
					del_continueSettling_Z = new Func<IntPtr, IntPtr, bool, bool> (n_ContinueSettling_Z);
				cb_continueSettling_Z = JNINativeWrapper.CreateDelegate (del_continueSettling_Z);
			}
			return cb_continueSettling_Z;
		}

		/// <summary>
		/// The boolean argument and the boolean result both pass through as C# bool.
		/// </summary>
		static bool n_ContinueSettling_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ContinueSettling (p0);
		}

		static IntPtr id_create_Landroid_view_ViewGroup_Lcom_calrato_slidinguppanel_ViewDragHelper_Callback_;

		static IntPtr id_create_Landroid_view_ViewGroup_FLcom_calrato_slidinguppanel_ViewDragHelper_Callback_;

		/// <summary>
		/// Statics for findTopChildUnder, which takes two ints and returns a View reference, so the
		/// delegate returns IntPtr.
		/// </summary>
		static Delegate cb_findTopChildUnder_II;
		static IntPtr id_findTopChildUnder_II;
		static Func<IntPtr, IntPtr, int, int, IntPtr> del_findTopChildUnder_II;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetFindTopChildUnder_IIHandler ()
		{
			if (cb_findTopChildUnder_II == null) {
				if (del_findTopChildUnder_II == null)
					del_findTopChildUnder_II = new Func<IntPtr, IntPtr, int, int, IntPtr> (n_FindTopChildUnder_II);
				cb_findTopChildUnder_II = JNINativeWrapper.CreateDelegate (del_findTopChildUnder_II);
			}
			return cb_findTopChildUnder_II;
		}

		/// <summary>
		/// The two ints pass through unchanged.
		/// </summary>
		static IntPtr n_FindTopChildUnder_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The View result becomes a new local reference through ToLocalJniHandle. When
			// FindTopChildUnder returns null, Java receives null.
			return JNIEnv.ToLocalJniHandle (__this.FindTopChildUnder (p0, p1));
		}

		/// <summary>
		/// Statics for flingCapturedView, which takes four ints and returns void.
		/// </summary>
		static Delegate cb_flingCapturedView_IIII;
		static IntPtr id_flingCapturedView_IIII;
		static Action<IntPtr, IntPtr, int, int, int, int> del_flingCapturedView_IIII;

		/// <summary>
		/// Builds the four-int Action handler once.
		/// </summary>
		static Delegate GetFlingCapturedView_IIIIHandler ()
		{
			if (cb_flingCapturedView_IIII == null) {
				if (del_flingCapturedView_IIII == null)
					del_flingCapturedView_IIII = new Action<IntPtr, IntPtr, int, int, int, int> (n_FlingCapturedView_IIII);
				cb_flingCapturedView_IIII = JNINativeWrapper.CreateDelegate (del_flingCapturedView_IIII);
			}
			return cb_flingCapturedView_IIII;
		}

		/// <summary>
		/// Passes the four ints to FlingCapturedView in the same order.
		/// </summary>
		static void n_FlingCapturedView_IIII (IntPtr jnienv, IntPtr native__this, int p0, int p1, int p2, int p3)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FlingCapturedView (p0, p1, p2, p3);
		}

		/// <summary>
		/// Statics for isCapturedViewUnder, which takes two ints and returns a boolean.
		/// </summary>
		static Delegate cb_isCapturedViewUnder_II;
		static IntPtr id_isCapturedViewUnder_II;
		static Func<IntPtr, IntPtr, int, int, bool> del_isCapturedViewUnder_II;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetIsCapturedViewUnder_IIHandler ()
		{
			if (cb_isCapturedViewUnder_II == null) {
				if (del_isCapturedViewUnder_II == null)
					del_isCapturedViewUnder_II = new Func<IntPtr, IntPtr, int, int, bool> (n_IsCapturedViewUnder_II);
				cb_isCapturedViewUnder_II = JNINativeWrapper.CreateDelegate (del_isCapturedViewUnder_II);
			}
			return cb_isCapturedViewUnder_II;
		}

		/// <summary>
		/// Returns IsCapturedViewUnder's bool for the two given ints.
		/// </summary>
		static bool n_IsCapturedViewUnder_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsCapturedViewUnder (p0, p1);
		}

		/// <summary>
		/// isEdgeTouched has two overloads too. This set is for the one-int form.
		/// </summary>
		static Delegate cb_isEdgeTouched_I;
		static IntPtr id_isEdgeTouched_I;
		static Func<IntPtr, IntPtr, int, bool> del_isEdgeTouched_I;

		/// <summary>
		/// Handler for the one-int isEdgeTouched.
		/// </summary>
		static Delegate GetIsEdgeTouched_IHandler ()
		{
			if (cb_isEdgeTouched_I == null) {
				if (del_isEdgeTouched_I == null)
					del_isEdgeTouched_I = new Func<IntPtr, IntPtr, int, bool> (n_IsEdgeTouched_I);
				cb_isEdgeTouched_I = JNINativeWrapper.CreateDelegate (del_isEdgeTouched_I);
			}
			return cb_isEdgeTouched_I;
		}

		/// <summary>
		/// Calls the one-argument IsEdgeTouched.
		/// </summary>
		static bool n_IsEdgeTouched_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEdgeTouched (p0);
		}

		/// <summary>
		/// Statics for the two-int isEdgeTouched overload.
		/// </summary>
		static Delegate cb_isEdgeTouched_II;
		static IntPtr id_isEdgeTouched_II;
		static Func<IntPtr, IntPtr, int, int, bool> del_isEdgeTouched_II;

		/// <summary>
		/// Handler for the two-int isEdgeTouched.
		/// </summary>
		static Delegate GetIsEdgeTouched_IIHandler ()
		{
			if (cb_isEdgeTouched_II == null) {
				if (del_isEdgeTouched_II == null)
					del_isEdgeTouched_II = new Func<IntPtr, IntPtr, int, int, bool> (n_IsEdgeTouched_II);
				cb_isEdgeTouched_II = JNINativeWrapper.CreateDelegate (del_isEdgeTouched_II);
			}
			return cb_isEdgeTouched_II;
		}

		/// <summary>
		/// Calls the two-argument IsEdgeTouched and returns its bool.
		/// </summary>
		static bool n_IsEdgeTouched_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEdgeTouched (p0, p1);
		}

		/// <summary>
		/// Statics for isPointerDown, which takes an int and returns a boolean.
		/// </summary>
		static Delegate cb_isPointerDown_I;
		static IntPtr id_isPointerDown_I;
		static Func<IntPtr, IntPtr, int, bool> del_isPointerDown_I;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetIsPointerDown_IHandler ()
		{
			if (cb_isPointerDown_I == null) {
				if (del_isPointerDown_I == null)
					del_isPointerDown_I = new Func<IntPtr, IntPtr, int, bool> (n_IsPointerDown_I);
				cb_isPointerDown_I = JNINativeWrapper.CreateDelegate (del_isPointerDown_I);
			}
			return cb_isPointerDown_I;
		}

		/// <summary>
		/// Returns IsPointerDown's bool for the int Java passed.
		/// </summary>
		static bool n_IsPointerDown_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsPointerDown (p0);
		}

		/// <summary>
		/// Statics for isViewUnder, which takes a View and two ints and returns a boolean.
		/// </summary>
		static Delegate cb_isViewUnder_Landroid_view_View_II;
		static IntPtr id_isViewUnder_Landroid_view_View_II;
		static Func<IntPtr, IntPtr, IntPtr, int, int, bool> del_isViewUnder_Landroid_view_View_II;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetIsViewUnder_Landroid_view_View_IIHandler ()
		{
			if (cb_isViewUnder_Landroid_view_View_II == null) {
				if (del_isViewUnder_Landroid_view_View_II == null)
					del_isViewUnder_Landroid_view_View_II = new Func<IntPtr, IntPtr, IntPtr, int, int, bool> (n_IsViewUnder_Landroid_view_View_II);
				cb_isViewUnder_Landroid_view_View_II = JNINativeWrapper.CreateDelegate (del_isViewUnder_Landroid_view_View_II);
			}
			return cb_isViewUnder_Landroid_view_View_II;
		}

		/// <summary>
		/// Wraps the View without taking its reference, then asks IsViewUnder with the two ints.
		/// </summary>
		static bool n_IsViewUnder_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsViewUnder (p0, p1, p2);
			return __ret;
		}

		/// <summary>
		/// Statics for processTouchEvent, which takes an android.view.MotionEvent and returns void.
		/// </summary>
		static Delegate cb_processTouchEvent_Landroid_view_MotionEvent_;
		static IntPtr id_processTouchEvent_Landroid_view_MotionEvent_;
		static Action<IntPtr, IntPtr, IntPtr> del_processTouchEvent_Landroid_view_MotionEvent_;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetProcessTouchEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_processTouchEvent_Landroid_view_MotionEvent_ == null) {
				if (del_processTouchEvent_Landroid_view_MotionEvent_ == null)
					del_processTouchEvent_Landroid_view_MotionEvent_ = new Action<IntPtr, IntPtr, IntPtr> (n_ProcessTouchEvent_Landroid_view_MotionEvent_);
				cb_processTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (del_processTouchEvent_Landroid_view_MotionEvent_);
			}
			return cb_processTouchEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// The MotionEvent is wrapped with DoNotTransfer, so the local reference stays with the JNI
		/// frame, which frees it when this call returns.
		/// </summary>
		static void n_ProcessTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ProcessTouchEvent (p0);
		}

		/// <summary>
		/// Statics for setEdgeTrackingEnabled, which takes an int and returns void.
		/// </summary>
		static Delegate cb_setEdgeTrackingEnabled_I;
		static IntPtr id_setEdgeTrackingEnabled_I;
		static Action<IntPtr, IntPtr, int> del_setEdgeTrackingEnabled_I;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetSetEdgeTrackingEnabled_IHandler ()
		{
			if (cb_setEdgeTrackingEnabled_I == null) {
				if (del_setEdgeTrackingEnabled_I == null)
					del_setEdgeTrackingEnabled_I = new Action<IntPtr, IntPtr, int> (n_SetEdgeTrackingEnabled_I);
				cb_setEdgeTrackingEnabled_I = JNINativeWrapper.CreateDelegate (del_setEdgeTrackingEnabled_I);
			}
			return cb_setEdgeTrackingEnabled_I;
		}

		/// <summary>
		/// Passes the int straight to SetEdgeTrackingEnabled.
		/// </summary>
		static void n_SetEdgeTrackingEnabled_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetEdgeTrackingEnabled (p0);
		}

		/// <summary>
		/// Statics for settleCapturedViewAt, which takes two ints and returns a boolean.
		/// </summary>
		static Delegate cb_settleCapturedViewAt_II;
		static IntPtr id_settleCapturedViewAt_II;
		static Func<IntPtr, IntPtr, int, int, bool> del_settleCapturedViewAt_II;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetSettleCapturedViewAt_IIHandler ()
		{
			if (cb_settleCapturedViewAt_II == null) {
				if (del_settleCapturedViewAt_II == null)
					del_settleCapturedViewAt_II = new Func<IntPtr, IntPtr, int, int, bool> (n_SettleCapturedViewAt_II);
				cb_settleCapturedViewAt_II = JNINativeWrapper.CreateDelegate (del_settleCapturedViewAt_II);
			}
			return cb_settleCapturedViewAt_II;
		}

		/// <summary>
		/// Returns SettleCapturedViewAt's bool for the two given ints.
		/// </summary>
		static bool n_SettleCapturedViewAt_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SettleCapturedViewAt (p0, p1);
		}

		/// <summary>
		/// Statics for shouldInterceptTouchEvent, which takes a MotionEvent and returns a boolean.
		/// </summary>
		static Delegate cb_shouldInterceptTouchEvent_Landroid_view_MotionEvent_;
		static IntPtr id_shouldInterceptTouchEvent_Landroid_view_MotionEvent_;
		static Func<IntPtr, IntPtr, IntPtr, bool> del_shouldInterceptTouchEvent_Landroid_view_MotionEvent_;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetShouldInterceptTouchEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ == null) {
				if (del_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ == null)
					del_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ = new Func<IntPtr, IntPtr, IntPtr, bool> (n_ShouldInterceptTouchEvent_Landroid_view_MotionEvent_);
				cb_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate (del_shouldInterceptTouchEvent_Landroid_view_MotionEvent_);
			}
			return cb_shouldInterceptTouchEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the event without taking ownership and returns the managed decision to Java as a
		/// boolean.
		/// </summary>
		static bool n_ShouldInterceptTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ShouldInterceptTouchEvent (p0);
			return __ret;
		}

		/// <summary>
		/// Statics for smoothSlideViewTo, which takes a View and two ints and returns a boolean.
		/// </summary>
		static Delegate cb_smoothSlideViewTo_Landroid_view_View_II;
		static IntPtr id_smoothSlideViewTo_Landroid_view_View_II;
		static Func<IntPtr, IntPtr, IntPtr, int, int, bool> del_smoothSlideViewTo_Landroid_view_View_II;

		/// <summary>
		/// Builds the handler once.
		/// </summary>
		static Delegate GetSmoothSlideViewTo_Landroid_view_View_IIHandler ()
		{
			if (cb_smoothSlideViewTo_Landroid_view_View_II == null) {
				if (del_smoothSlideViewTo_Landroid_view_View_II == null)
					del_smoothSlideViewTo_Landroid_view_View_II = new Func<IntPtr, IntPtr, IntPtr, int, int, bool> (n_SmoothSlideViewTo_Landroid_view_View_II);
				cb_smoothSlideViewTo_Landroid_view_View_II = JNINativeWrapper.CreateDelegate (del_smoothSlideViewTo_Landroid_view_View_II);
			}
			return cb_smoothSlideViewTo_Landroid_view_View_II;
		}

		/// <summary>
		/// Wraps the target View, passes it with the two ints to SmoothSlideViewTo and returns the
		/// result.
		/// </summary>
		static bool n_SmoothSlideViewTo_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
		{
			ViewDragHelper __this = global::Java.Lang.Object.GetObject<ViewDragHelper> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.SmoothSlideViewTo (p0, p1, p2);
			return __ret;
		}

		[Register ("com/calrato/slidinguppanel/ViewDragHelper$Callback", DoNotGenerateAcw=true)]
		public abstract partial class Callback : Java.Lang.Object {

			/// <summary>
			/// Class handle for the nested Java class, kept apart from the outer class's handle.
			/// The $ in the name is the binary-name separator JNI uses for nested classes.
			/// </summary>
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("com/calrato/slidinguppanel/ViewDragHelper$Callback", ref java_class_handle);
				}
			}

			/// <summary>
			/// Callback's own class reference, so the exact-type test in this type compares against
			/// Callback and not against the outer class.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			/// <summary>
			/// Only an exact Callback matches this. Managed subclasses, and the invoker with its
			/// own override, compare differently.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (ViewDragHelper.Callback); }
			}

			/// <summary>
			/// Caches the ID of Java's no-argument constructor, named &lt;init&gt; in JNI.
			/// </summary>
			static IntPtr id_ctor;
			/// <summary>
			/// Wraps an existing Java Callback reference, for example one that arrives as an
			/// argument from Java. No Java object is created.
			/// </summary>
			protected Callback (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			/// <summary>
			/// Public constructor for managed subclasses. It passes IntPtr.Zero to the base, so no
			/// Java object exists when the body starts.
			/// </summary>
			[Register (".ctor", "()V", "")]
			public Callback () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// A nonzero Handle means a Java peer is already attached, as happens when the
				// runtime builds this managed object for a Java instance that already exists.
				// Returning here avoids creating a second Java object.
				if (Handle != IntPtr.Zero)
					return;

				try {
					// For a managed subclass the Java instance comes from GetType(), so the
					// runtime uses the Java class registered for that subclass and its ()V
					// constructor.
					if (GetType () != typeof (ViewDragHelper.Callback)) {
						// The handle is set between the Start and Finish steps. The Java
						// constructor runs inside FinishCreateInstance, so any overridden method
						// it calls can already find this managed peer. TransferLocalRef hands the
						// new local reference to the peer.
						SetHandle (
								JNIEnv.StartCreateInstance (GetType (), "()V", new JValue [0]),
								JniHandleOwnership.TransferLocalRef);
						// Returns at once so the path for the exact Callback type is not run as
						// well.
						JNIEnv.FinishCreateInstance (Handle, "()V", new JValue [0]);
						return;
					}

					// Path for the exact Callback type: it uses the cached <init> ID on the bound
					// Java class itself.
					if (id_ctor == IntPtr.Zero)
						id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
					// The same Start, SetHandle, Finish order as above, with the explicit class
					// and constructor ID.
					SetHandle (
							JNIEnv.StartCreateInstance (class_ref, id_ctor, new JValue [0]),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor, new JValue [0]);
				} finally {
				}
			}

#pragma warning disable 0169
			/// <summary>
			/// Statics for Java clampViewPositionHorizontal, which takes a View and two ints and
			/// returns an int.
			/// </summary>
			static Delegate cb_clampViewPositionHorizontal_Landroid_view_View_II;
			static IntPtr id_clampViewPositionHorizontal_Landroid_view_View_II;
			static Func<IntPtr, IntPtr, IntPtr, int, int, int> del_clampViewPositionHorizontal_Landroid_view_View_II;
			/// <summary>
			/// Builds, once, the delegate through which Java's clampViewPositionHorizontal reaches
			/// the managed method, wrapped for exception marshalling.
			/// </summary>
			static Delegate GetClampViewPositionHorizontal_Landroid_view_View_IIHandler ()
			{
				if (cb_clampViewPositionHorizontal_Landroid_view_View_II == null) {
					if (del_clampViewPositionHorizontal_Landroid_view_View_II == null)
						del_clampViewPositionHorizontal_Landroid_view_View_II = new Func<IntPtr, IntPtr, IntPtr, int, int, int> (n_ClampViewPositionHorizontal_Landroid_view_View_II);
					cb_clampViewPositionHorizontal_Landroid_view_View_II = JNINativeWrapper.CreateDelegate (del_clampViewPositionHorizontal_Landroid_view_View_II);
				}
				return cb_clampViewPositionHorizontal_Landroid_view_View_II;
			}

			/// <summary>
			/// Wraps the View without taking its reference and returns the managed method's int
			/// straight to Java.
			/// </summary>
			static int n_ClampViewPositionHorizontal_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.ClampViewPositionHorizontal (p0, p1, p2);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for clampViewPositionVertical, with the same shape as the horizontal
			/// variant.
			/// </summary>
			static Delegate cb_clampViewPositionVertical_Landroid_view_View_II;
			static IntPtr id_clampViewPositionVertical_Landroid_view_View_II;
			static Func<IntPtr, IntPtr, IntPtr, int, int, int> del_clampViewPositionVertical_Landroid_view_View_II;
			/// <summary>
			/// Builds the vertical clamp handler once.
			/// </summary>
			static Delegate GetClampViewPositionVertical_Landroid_view_View_IIHandler ()
			{
				if (cb_clampViewPositionVertical_Landroid_view_View_II == null) {
					if (del_clampViewPositionVertical_Landroid_view_View_II == null)
						del_clampViewPositionVertical_Landroid_view_View_II = new Func<IntPtr, IntPtr, IntPtr, int, int, int> (n_ClampViewPositionVertical_Landroid_view_View_II);
					cb_clampViewPositionVertical_Landroid_view_View_II = JNINativeWrapper.CreateDelegate (del_clampViewPositionVertical_Landroid_view_View_II);
				}
				return cb_clampViewPositionVertical_Landroid_view_View_II;
			}

			/// <summary>
			/// Same flow as the horizontal clamp, calling ClampViewPositionVertical.
			/// </summary>
			static int n_ClampViewPositionVertical_Landroid_view_View_II (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.ClampViewPositionVertical (p0, p1, p2);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for getOrderedChildIndex, which takes an int and returns an int.
			/// </summary>
			static Delegate cb_getOrderedChildIndex_I;
			static IntPtr id_getOrderedChildIndex_I;
			static Func<IntPtr, IntPtr, int, int> del_getOrderedChildIndex_I;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetGetOrderedChildIndex_IHandler ()
			{
				if (cb_getOrderedChildIndex_I == null) {
					if (del_getOrderedChildIndex_I == null)
						del_getOrderedChildIndex_I = new Func<IntPtr, IntPtr, int, int> (n_GetOrderedChildIndex_I);
					cb_getOrderedChildIndex_I = JNINativeWrapper.CreateDelegate (del_getOrderedChildIndex_I);
				}
				return cb_getOrderedChildIndex_I;
			}

			/// <summary>
			/// No references are involved: the int goes in and the managed int comes back out.
			/// </summary>
			static int n_GetOrderedChildIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetOrderedChildIndex (p0);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for getViewHorizontalDragRange, which takes a View and returns an int.
			/// </summary>
			static Delegate cb_getViewHorizontalDragRange_Landroid_view_View_;
			static IntPtr id_getViewHorizontalDragRange_Landroid_view_View_;
			static Func<IntPtr, IntPtr, IntPtr, int> del_getViewHorizontalDragRange_Landroid_view_View_;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetGetViewHorizontalDragRange_Landroid_view_View_Handler ()
			{
				if (cb_getViewHorizontalDragRange_Landroid_view_View_ == null) {
					if (del_getViewHorizontalDragRange_Landroid_view_View_ == null)
						del_getViewHorizontalDragRange_Landroid_view_View_ = new Func<IntPtr, IntPtr, IntPtr, int> (n_GetViewHorizontalDragRange_Landroid_view_View_);
					cb_getViewHorizontalDragRange_Landroid_view_View_ = JNINativeWrapper.CreateDelegate (del_getViewHorizontalDragRange_Landroid_view_View_);
				}
				return cb_getViewHorizontalDragRange_Landroid_view_View_;
			}

			/// <summary>
			/// Wraps the View and returns GetViewHorizontalDragRange's int.
			/// </summary>
			static int n_GetViewHorizontalDragRange_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetViewHorizontalDragRange (p0);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for getViewVerticalDragRange, which takes a View and returns an int.
			/// </summary>
			static Delegate cb_getViewVerticalDragRange_Landroid_view_View_;
			static IntPtr id_getViewVerticalDragRange_Landroid_view_View_;
			static Func<IntPtr, IntPtr, IntPtr, int> del_getViewVerticalDragRange_Landroid_view_View_;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetGetViewVerticalDragRange_Landroid_view_View_Handler ()
			{
				if (cb_getViewVerticalDragRange_Landroid_view_View_ == null) {
					if (del_getViewVerticalDragRange_Landroid_view_View_ == null)
						del_getViewVerticalDragRange_Landroid_view_View_ = new Func<IntPtr, IntPtr, IntPtr, int> (n_GetViewVerticalDragRange_Landroid_view_View_);
					cb_getViewVerticalDragRange_Landroid_view_View_ = JNINativeWrapper.CreateDelegate (del_getViewVerticalDragRange_Landroid_view_View_);
				}
				return cb_getViewVerticalDragRange_Landroid_view_View_;
			}

			/// <summary>
			/// Wraps the View and returns GetViewVerticalDragRange's int.
			/// </summary>
			static int n_GetViewVerticalDragRange_Landroid_view_View_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				int __ret = __this.GetViewVerticalDragRange (p0);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onEdgeDragStarted, which takes two ints and returns void.
			/// </summary>
			static Delegate cb_onEdgeDragStarted_II;
			static IntPtr id_onEdgeDragStarted_II;
			static Action<IntPtr, IntPtr, int, int> del_onEdgeDragStarted_II;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnEdgeDragStarted_IIHandler ()
			{
				if (cb_onEdgeDragStarted_II == null) {
					if (del_onEdgeDragStarted_II == null)
						del_onEdgeDragStarted_II = new Action<IntPtr, IntPtr, int, int> (n_OnEdgeDragStarted_II);
					cb_onEdgeDragStarted_II = JNINativeWrapper.CreateDelegate (del_onEdgeDragStarted_II);
				}
				return cb_onEdgeDragStarted_II;
			}

			/// <summary>
			/// Passes both ints to OnEdgeDragStarted and returns nothing.
			/// </summary>
			static void n_OnEdgeDragStarted_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnEdgeDragStarted (p0, p1);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onEdgeLock, which takes an int and returns a boolean.
			/// </summary>
			static Delegate cb_onEdgeLock_I;
			static IntPtr id_onEdgeLock_I;
			static Func<IntPtr, IntPtr, int, bool> del_onEdgeLock_I;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnEdgeLock_IHandler ()
			{
				if (cb_onEdgeLock_I == null) {
					if (del_onEdgeLock_I == null)
						del_onEdgeLock_I = new Func<IntPtr, IntPtr, int, bool> (n_OnEdgeLock_I);
					cb_onEdgeLock_I = JNINativeWrapper.CreateDelegate (del_onEdgeLock_I);
				}
				return cb_onEdgeLock_I;
			}

			/// <summary>
			/// Returns OnEdgeLock's bool for the int Java passed.
			/// </summary>
			static bool n_OnEdgeLock_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.OnEdgeLock (p0);
				return __ret;
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onEdgeTouched, which takes two ints and returns void.
			/// </summary>
			static Delegate cb_onEdgeTouched_II;
			static IntPtr id_onEdgeTouched_II;
			static Action<IntPtr, IntPtr, int, int> del_onEdgeTouched_II;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnEdgeTouched_IIHandler ()
			{
				if (cb_onEdgeTouched_II == null) {
					if (del_onEdgeTouched_II == null)
						del_onEdgeTouched_II = new Action<IntPtr, IntPtr, int, int> (n_OnEdgeTouched_II);
					cb_onEdgeTouched_II = JNINativeWrapper.CreateDelegate (del_onEdgeTouched_II);
				}
				return cb_onEdgeTouched_II;
			}

			/// <summary>
			/// Passes both ints to OnEdgeTouched.
			/// </summary>
			static void n_OnEdgeTouched_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnEdgeTouched (p0, p1);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onViewCaptured, which takes a View and an int and returns void.
			/// </summary>
			static Delegate cb_onViewCaptured_Landroid_view_View_I;
			static IntPtr id_onViewCaptured_Landroid_view_View_I;
			static Action<IntPtr, IntPtr, IntPtr, int> del_onViewCaptured_Landroid_view_View_I;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnViewCaptured_Landroid_view_View_IHandler ()
			{
				if (cb_onViewCaptured_Landroid_view_View_I == null) {
					if (del_onViewCaptured_Landroid_view_View_I == null)
						del_onViewCaptured_Landroid_view_View_I = new Action<IntPtr, IntPtr, IntPtr, int> (n_OnViewCaptured_Landroid_view_View_I);
					cb_onViewCaptured_Landroid_view_View_I = JNINativeWrapper.CreateDelegate (del_onViewCaptured_Landroid_view_View_I);
				}
				return cb_onViewCaptured_Landroid_view_View_I;
			}

			/// <summary>
			/// Wraps the View, then calls OnViewCaptured with it and the int.
			/// </summary>
			static void n_OnViewCaptured_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnViewCaptured (p0, p1);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onViewDragStateChanged, which takes an int and returns void.
			/// </summary>
			static Delegate cb_onViewDragStateChanged_I;
			static IntPtr id_onViewDragStateChanged_I;
			static Action<IntPtr, IntPtr, int> del_onViewDragStateChanged_I;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnViewDragStateChanged_IHandler ()
			{
				if (cb_onViewDragStateChanged_I == null) {
					if (del_onViewDragStateChanged_I == null)
						del_onViewDragStateChanged_I = new Action<IntPtr, IntPtr, int> (n_OnViewDragStateChanged_I);
					cb_onViewDragStateChanged_I = JNINativeWrapper.CreateDelegate (del_onViewDragStateChanged_I);
				}
				return cb_onViewDragStateChanged_I;
			}

			/// <summary>
			/// Passes the int to OnViewDragStateChanged.
			/// </summary>
			static void n_OnViewDragStateChanged_I (IntPtr jnienv, IntPtr native__this, int p0)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.OnViewDragStateChanged (p0);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onViewPositionChanged, which takes a View and four ints and returns
			/// void.
			/// </summary>
			static Delegate cb_onViewPositionChanged_Landroid_view_View_IIII;
			static IntPtr id_onViewPositionChanged_Landroid_view_View_IIII;
			static Action<IntPtr, IntPtr, IntPtr, int, int, int, int> del_onViewPositionChanged_Landroid_view_View_IIII;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnViewPositionChanged_Landroid_view_View_IIIIHandler ()
			{
				if (cb_onViewPositionChanged_Landroid_view_View_IIII == null) {
					if (del_onViewPositionChanged_Landroid_view_View_IIII == null)
						del_onViewPositionChanged_Landroid_view_View_IIII = new Action<IntPtr, IntPtr, IntPtr, int, int, int, int> (n_OnViewPositionChanged_Landroid_view_View_IIII);
					cb_onViewPositionChanged_Landroid_view_View_IIII = JNINativeWrapper.CreateDelegate (del_onViewPositionChanged_Landroid_view_View_IIII);
				}
				return cb_onViewPositionChanged_Landroid_view_View_IIII;
			}

			/// <summary>
			/// Wraps the View and passes the four ints to OnViewPositionChanged in order.
			/// </summary>
			static void n_OnViewPositionChanged_Landroid_view_View_IIII (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1, int p2, int p3, int p4)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnViewPositionChanged (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

#pragma warning disable 0169
			/// <summary>
			/// Statics for onViewReleased, which takes a View and two floats and returns void.
			/// </summary>
			static Delegate cb_onViewReleased_Landroid_view_View_FF;
			static IntPtr id_onViewReleased_Landroid_view_View_FF;
			static Action<IntPtr, IntPtr, IntPtr, float, float> del_onViewReleased_Landroid_view_View_FF;
			/// <summary>
			/// Builds the handler once.
			/// </summary>
			static Delegate GetOnViewReleased_Landroid_view_View_FFHandler ()
			{
				if (cb_onViewReleased_Landroid_view_View_FF == null) {
					if (del_onViewReleased_Landroid_view_View_FF == null)
						del_onViewReleased_Landroid_view_View_FF = new Action<IntPtr, IntPtr, IntPtr, float, float> (n_OnViewReleased_Landroid_view_View_FF);
					cb_onViewReleased_Landroid_view_View_FF = JNINativeWrapper.CreateDelegate (del_onViewReleased_Landroid_view_View_FF);
				}
				return cb_onViewReleased_Landroid_view_View_FF;
			}

			/// <summary>
			/// Wraps the View, then passes the two floats unchanged to OnViewReleased.
			/// </summary>
			static void n_OnViewReleased_Landroid_view_View_FF (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1, float p2)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnViewReleased (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// The only abstract member in Callback, so every concrete subclass must implement it.
			/// The Register attribute links it to Java tryCaptureView(View, int), which returns a
			/// boolean, through the handler below.
			/// </summary>
			[Register ("tryCaptureView", "(Landroid/view/View;I)Z", "GetTryCaptureView_Landroid_view_View_IHandler")]
			public abstract bool TryCaptureView (global::Android.Views.View p0, int p1);

			/// <summary>
			/// Delegate pair for tryCaptureView. Its method ID is not part of this pair.
			/// </summary>
			static Delegate cb_tryCaptureView_Landroid_view_View_I;
			static Func<IntPtr, IntPtr, IntPtr, int, bool> del_tryCaptureView_Landroid_view_View_I;
#pragma warning disable 0169
			/// <summary>
			/// Named by TryCaptureView's Register attribute. It builds the delegate once.
			/// </summary>
			static Delegate GetTryCaptureView_Landroid_view_View_IHandler ()
			{
				if (cb_tryCaptureView_Landroid_view_View_I == null) {
					if (del_tryCaptureView_Landroid_view_View_I == null)
						del_tryCaptureView_Landroid_view_View_I = new Func<IntPtr, IntPtr, IntPtr, int, bool> (n_TryCaptureView_Landroid_view_View_I);
					cb_tryCaptureView_Landroid_view_View_I = JNINativeWrapper.CreateDelegate (del_tryCaptureView_Landroid_view_View_I);
				}
				return cb_tryCaptureView_Landroid_view_View_I;
			}

			/// <summary>
			/// Wraps the View, asks the subclass's TryCaptureView and returns its bool to Java.
			/// </summary>
			static bool n_TryCaptureView_Landroid_view_View_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				ViewDragHelper.Callback __this = global::Java.Lang.Object.GetObject<ViewDragHelper.Callback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Views.View p0 = global::Java.Lang.Object.GetObject<global::Android.Views.View> (native_p0, JniHandleOwnership.DoNotTransfer);
				bool __ret = __this.TryCaptureView (p0, p1);
				return __ret;
			}
		}

		[Register ("com/calrato/slidinguppanel/ViewDragHelper$Callback", DoNotGenerateAcw=true)]
		internal partial class CallbackInvoker : Callback {

			/// <summary>
			/// Called by the runtime to wrap an existing Java Callback reference in a concrete
			/// type, since Callback itself is abstract. It creates no Java object.
			/// </summary>
			public CallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {
			}

			/// <summary>
			/// Returning the invoker's own type means that any GetType() == ThresholdType test made
			/// on an invoker succeeds.
			/// </summary>
			protected override Type ThresholdType {
				get { return typeof (ViewDragHelper.CallbackInvoker); }
			}

			static IntPtr id_tryCaptureView_Landroid_view_View_I;
		}
	}
}
