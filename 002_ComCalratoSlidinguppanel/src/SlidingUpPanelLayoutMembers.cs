/*
 * Exposes members of a Java sliding panel layout to C# through JNI. The constructors create the
 * Java object and bind this managed peer to its handle. Each bound method looks up its JNI method
 * ID once into a static field. It then calls Java virtually when the object is exactly
 * ThresholdType, and nonvirtually through ThresholdClass for C# subclasses. For the two touch
 * handlers, a cached delegate, a handler getter and an n_ method form the path by which Java calls
 * back into a C# override, and the nested invoker forwards listener calls to the Java object that
 * implements the listener.
 */
using System;
using Android.Runtime;

namespace Com.Calrato.Slidinguppanel {

	// The members of SlidingUpPanelLayout that its connectors and callers use, in the style of the rest of the binding.
	public partial class SlidingUpPanelLayout {

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/constructor[@name='SlidingUpPanelLayout' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register (".ctor", "(Landroid/content/Context;)V", "")]
		public unsafe SlidingUpPanelLayout (global::Android.Content.Context p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means this peer is already bound to a Java instance, as when Java
			// created the object first and then its C# peer, so the constructor must not create a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A C# subclass needs a Java object of the Java class registered for that
				// subclass, so that Java can reach its overrides; creation then goes by GetType()
				// and the signature string. Only the exact SlidingUpPanelLayout type uses
				// class_ref with the cached constructor ID.
				if (GetType () != typeof (SlidingUpPanelLayout)) {
					// StartCreateInstance allocates the Java object, SetHandle binds it to this
					// peer, and only then does FinishCreateInstance run the Java constructor.
					// Because of that order, calls Java makes from inside its constructor already
					// find this C# object. TransferLocalRef makes the peer take over the returned
					// local reference.
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;)V", new JValue (p0)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;)V", new JValue (p0));
					// Returning here keeps the exact-type path from creating a second Java object.
					return;
				}

				// Constructor and method IDs stay valid while the class is loaded, so the ID is
				// fetched once into a static field and reused by every later construction; two
				// threads racing here only store the same value twice.
				if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, new JValue (p0)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/constructor[@name='SlidingUpPanelLayout' and count(parameter)=2 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;)V", "")]
		public unsafe SlidingUpPanelLayout (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (SlidingUpPanelLayout)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;)V", new JValue (p0), new JValue (p1));
					return;
				}

				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;)V");
				// The signature "(Landroid/content/Context;Landroid/util/AttributeSet;)V" lists
				// two object parameters and a void result. The JValues must follow it in order, p0
				// as the Context and p1 as the AttributeSet.
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_, new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/constructor[@name='SlidingUpPanelLayout' and count(parameter)=3 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.util.AttributeSet'] and parameter[3][@type='int']]"
		[Register (".ctor", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", "")]
		public unsafe SlidingUpPanelLayout (global::Android.Content.Context p0, global::Android.Util.IAttributeSet p1, int p2)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				if (GetType () != typeof (SlidingUpPanelLayout)) {
					SetHandle (
							global::Android.Runtime.JNIEnv.StartCreateInstance (GetType (), "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", new JValue (p0), new JValue (p1), new JValue (p2)),
							JniHandleOwnership.TransferLocalRef);
					global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "(Landroid/content/Context;Landroid/util/AttributeSet;I)V", new JValue (p0), new JValue (p1), new JValue (p2));
					return;
				}

				if (id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I == IntPtr.Zero)
					id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;Landroid/util/AttributeSet;I)V");
				SetHandle (
						global::Android.Runtime.JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, new JValue (p0), new JValue (p1), new JValue (p2)),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_Landroid_util_AttributeSet_I, new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='canScroll' and count(parameter)=5 and parameter[1][@type='android.view.View'] and parameter[2][@type='boolean'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("canScroll", "(Landroid/view/View;ZIII)Z", "GetCanScroll_Landroid_view_View_ZIIIHandler")]
		protected virtual unsafe bool CanScroll (global::Android.Views.View p0, bool p1, int p2, int p3, int p4)
		{
			// Reading "(Landroid/view/View;ZIII)Z": p0 is a View, p1 a boolean and p2 to p4 ints,
			// and the boolean Java returns is handed back unchanged.
			if (id_canScroll_Landroid_view_View_ZIII == IntPtr.Zero)
				id_canScroll_Landroid_view_View_ZIII = JNIEnv.GetMethodID (class_ref, "canScroll", "(Landroid/view/View;ZIII)Z");
			try {

				// GetType() equals ThresholdType only for an object of the bound class itself, and
				// then a virtual call reaches Java's own canScroll. Take a C# subclass that
				// overrides CanScroll and calls base: a virtual call would go to the Java
				// subclass, back into the override, and recurse without end. The else branch
				// prevents this by calling ThresholdClass's implementation nonvirtually.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_canScroll_Landroid_view_View_ZIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canScroll", "(Landroid/view/View;ZIII)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='onLayout' and count(parameter)=5 and parameter[1][@type='boolean'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='int']]"
		[Register ("onLayout", "(ZIIII)V", "GetOnLayout_ZIIIIHandler")]
		protected override unsafe void OnLayout (bool p0, int p1, int p2, int p3, int p4)
		{
			// Because OnLayout is an override, it is also reached through ViewGroup-typed
			// references; the boolean and the four ints of "(ZIIII)V" go to Java in the order
			// given.
			if (id_onLayout_ZIIII == IntPtr.Zero)
				id_onLayout_ZIIII = JNIEnv.GetMethodID (class_ref, "onLayout", "(ZIIII)V");
			try {

				// Unlike the ID cached from class_ref, the nonvirtual branch looks up
				// ThresholdClass's method ID on every call and stores nothing, so subclass calls
				// pay that lookup each time.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onLayout_ZIIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onLayout", "(ZIIII)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='onRestoreInstanceState' and count(parameter)=1 and parameter[1][@type='android.os.Parcelable']]"
		[Register ("onRestoreInstanceState", "(Landroid/os/Parcelable;)V", "GetOnRestoreInstanceState_Landroid_os_Parcelable_Handler")]
		public virtual unsafe void OnRestoreInstanceState (global::Android.OS.IParcelable p0)
		{
			if (id_onRestoreInstanceState_Landroid_os_Parcelable_ == IntPtr.Zero)
				id_onRestoreInstanceState_Landroid_os_Parcelable_ = JNIEnv.GetMethodID (class_ref, "onRestoreInstanceState", "(Landroid/os/Parcelable;)V");
			try {

				// The parcelable goes to Java as the object reference held by p0, with no
				// conversion or check on the C# side.
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_onRestoreInstanceState_Landroid_os_Parcelable_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onRestoreInstanceState", "(Landroid/os/Parcelable;)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setDragView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("setDragView", "(Landroid/view/View;)V", "GetSetDragView_Landroid_view_View_Handler")]
		public virtual unsafe void SetDragView (global::Android.Views.View p0)
		{
			// setDragView has two Java overloads: this one takes a View and the next one an int.
			// Each keeps its own static ID field and signature, so mixing up the field names or
			// signatures would send calls to the wrong overload.
			if (id_setDragView_Landroid_view_View_ == IntPtr.Zero)
				id_setDragView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setDragView", "(Landroid/view/View;)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDragView_Landroid_view_View_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragView", "(Landroid/view/View;)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setDragView' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setDragView", "(I)V", "GetSetDragView_IHandler")]
		public virtual unsafe void SetDragView (int p0)
		{
			// C# overload resolution picks this method for an int argument, so p0 reaches Java as
			// a plain int.
			if (id_setDragView_I == IntPtr.Zero)
				id_setDragView_I = JNIEnv.GetMethodID (class_ref, "setDragView", "(I)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setDragView_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setDragView", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setGravity' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setGravity", "(I)V", "GetSetGravity_IHandler")]
		public virtual unsafe void SetGravity (int p0)
		{
			// The gravity value goes to Java unchecked; any range rule is left to the Java method.
			if (id_setGravity_I == IntPtr.Zero)
				id_setGravity_I = JNIEnv.GetMethodID (class_ref, "setGravity", "(I)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setGravity_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setGravity", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setPanelSlideListener' and count(parameter)=1 and parameter[1][@type='com.calrato.slidinguppanel.SlidingUpPanelLayout.PanelSlideListener']]"
		[Register ("setPanelSlideListener", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener;)V", "GetSetPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_Handler")]
		public virtual unsafe void SetPanelSlideListener (global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.IPanelSlideListener p0)
		{
			// The JValue carries the Java handle of p0, so Java stores and later calls the Java
			// object behind the listener. A C# listener reaches Java only through such a handle.
			if (id_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_ == IntPtr.Zero)
				id_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_ = JNIEnv.GetMethodID (class_ref, "setPanelSlideListener", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener;)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPanelSlideListener_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelSlideListener_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPanelSlideListener", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelSlideListener;)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setPanelState' and count(parameter)=1 and parameter[1][@type='com.calrato.slidinguppanel.SlidingUpPanelLayout.PanelState']]"
		[Register ("setPanelState", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;)V", "GetSetPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_Handler")]
		public virtual unsafe void SetPanelState (global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout.PanelState p0)
		{
			// PanelState crosses as a Java object reference, as the L...$PanelState; entry in the
			// signature shows, not as an ordinal number.
			if (id_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_ == IntPtr.Zero)
				id_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_ = JNIEnv.GetMethodID (class_ref, "setPanelState", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setPanelState_Lcom_calrato_slidinguppanel_SlidingUpPanelLayout_PanelState_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setPanelState", "(Lcom/calrato/slidinguppanel/SlidingUpPanelLayout$PanelState;)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setParallaxOffset' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setParallaxOffset", "(I)V", "GetSetParallaxOffset_IHandler")]
		public virtual unsafe void SetParallaxOffset (int p0)
		{
			// A single int is passed through unchanged per "(I)V".
			if (id_setParallaxOffset_I == IntPtr.Zero)
				id_setParallaxOffset_I = JNIEnv.GetMethodID (class_ref, "setParallaxOffset", "(I)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setParallaxOffset_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setParallaxOffset", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='setScrollableView' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("setScrollableView", "(Landroid/view/View;)V", "GetSetScrollableView_Landroid_view_View_Handler")]
		public virtual unsafe void SetScrollableView (global::Android.Views.View p0)
		{
			// Same call shape as SetDragView(View), with its own cached ID field.
			if (id_setScrollableView_Landroid_view_View_ == IntPtr.Zero)
				id_setScrollableView_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "setScrollableView", "(Landroid/view/View;)V");
			try {

				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setScrollableView_Landroid_view_View_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setScrollableView", "(Landroid/view/View;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Holds the connector delegate for Java calls of onInterceptTouchEvent; it is built on the
		/// first request and then shared by all later ones.
		/// </summary>
		static Delegate cb_onInterceptTouchEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		/// <summary>
		/// This getter is the handler named in the Register attribute of OnInterceptTouchEvent, so
		/// the runtime finds it by that name when it binds Java's native method.
		/// JNINativeWrapper.CreateDelegate wraps n_OnInterceptTouchEvent_Landroid_view_MotionEvent_
		/// for calls across JNI.
		/// </summary>
		static Delegate GetOnInterceptTouchEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onInterceptTouchEvent_Landroid_view_MotionEvent_ == null)
				cb_onInterceptTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnInterceptTouchEvent_Landroid_view_MotionEvent_);
			return cb_onInterceptTouchEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Runs when Java calls onInterceptTouchEvent on a Java object backed by a C# subclass.
		/// GetObject finds or makes the C# peers for the layout and the event. DoNotTransfer leaves
		/// both references with the Java caller, which still owns them.
		/// </summary>
		static bool n_OnInterceptTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual method lets a C# override run. If that override calls base, the
			// nonvirtual branch of OnInterceptTouchEvent reaches Java's code without coming back
			// here.
			bool __ret = __this.OnInterceptTouchEvent (p0);
			return __ret;
		}
#pragma warning restore 0169

		/// <summary>
		/// ID for the outgoing call to Java, kept apart from the connector delegate that serves the
		/// incoming direction.
		/// </summary>
		static IntPtr id_onInterceptTouchEvent_Landroid_view_MotionEvent_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='onInterceptTouchEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z", "GetOnInterceptTouchEvent_Landroid_view_MotionEvent_Handler")]
		public override unsafe bool OnInterceptTouchEvent (global::Android.Views.MotionEvent p0)
		{
			// Returns Java's answer to whether the layout takes the gesture away from its
			// children, which is the meaning Android gives onInterceptTouchEvent. The
			// ThresholdType test chooses the virtual or nonvirtual path as in the other methods.
			if (id_onInterceptTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onInterceptTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_onInterceptTouchEvent_Landroid_view_MotionEvent_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// The same three-part connector as for onInterceptTouchEvent, here for onTouchEvent.
		/// Func&lt;IntPtr, IntPtr, IntPtr, bool&gt; matches the JNI environment pointer, the this
		/// handle, the event handle and the boolean result.
		/// </summary>
		static Delegate cb_onTouchEvent_Landroid_view_MotionEvent_;
#pragma warning disable 0169
		static Delegate GetOnTouchEvent_Landroid_view_MotionEvent_Handler ()
		{
			if (cb_onTouchEvent_Landroid_view_MotionEvent_ == null)
				cb_onTouchEvent_Landroid_view_MotionEvent_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_OnTouchEvent_Landroid_view_MotionEvent_);
			return cb_onTouchEvent_Landroid_view_MotionEvent_;
		}

		/// <summary>
		/// Wraps the raw handles as peers without owning them and lets virtual dispatch choose a C#
		/// override when there is one.
		/// </summary>
		static bool n_OnTouchEvent_Landroid_view_MotionEvent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout __this = global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.SlidingUpPanelLayout> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Views.MotionEvent p0 = global::Java.Lang.Object.GetObject<global::Android.Views.MotionEvent> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.OnTouchEvent (p0);
			return __ret;
		}
#pragma warning restore 0169

		static IntPtr id_onTouchEvent_Landroid_view_MotionEvent_;

		// Metadata.xml XPath method reference: path="/api/package[@name='com.calrato.slidinguppanel']/class[@name='SlidingUpPanelLayout']/method[@name='onTouchEvent' and count(parameter)=1 and parameter[1][@type='android.view.MotionEvent']]"
		[Register ("onTouchEvent", "(Landroid/view/MotionEvent;)Z", "GetOnTouchEvent_Landroid_view_MotionEvent_Handler")]
		public override unsafe bool OnTouchEvent (global::Android.Views.MotionEvent p0)
		{
			// With the ThresholdType test, a subclass override of OnTouchEvent that calls base
			// reaches Java's onTouchEvent once, instead of the Java subclass again.
			if (id_onTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero)
				id_onTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "onTouchEvent", "(Landroid/view/MotionEvent;)Z");
			try {

				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_onTouchEvent_Landroid_view_MotionEvent_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onTouchEvent", "(Landroid/view/MotionEvent;)Z"), new JValue (p0));
			} finally {
			}
		}

		internal partial class IPanelSlideListenerInvoker {

			/// <summary>
			/// The invoker stands for whatever Java object implements the listener interface. Each
			/// of its methods therefore calls virtually, with no ThresholdType branch, so Java
			/// picks that object's implementation. Every method caches its ID on first use, like
			/// the layout's members.
			/// </summary>
			[Register ("onPanelAnchored", "(Landroid/view/View;)V", "GetOnPanelAnchored_Landroid_view_View_Handler")]
			public unsafe void OnPanelAnchored (global::Android.Views.View p0)
			{
				if (id_onPanelAnchored_Landroid_view_View_ == IntPtr.Zero)
					id_onPanelAnchored_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onPanelAnchored", "(Landroid/view/View;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPanelAnchored_Landroid_view_View_, new JValue (p0));
			}

			[Register ("onPanelCollapsed", "(Landroid/view/View;)V", "GetOnPanelCollapsed_Landroid_view_View_Handler")]
			public unsafe void OnPanelCollapsed (global::Android.Views.View p0)
			{
				if (id_onPanelCollapsed_Landroid_view_View_ == IntPtr.Zero)
					id_onPanelCollapsed_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onPanelCollapsed", "(Landroid/view/View;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPanelCollapsed_Landroid_view_View_, new JValue (p0));
			}

			[Register ("onPanelExpanded", "(Landroid/view/View;)V", "GetOnPanelExpanded_Landroid_view_View_Handler")]
			public unsafe void OnPanelExpanded (global::Android.Views.View p0)
			{
				if (id_onPanelExpanded_Landroid_view_View_ == IntPtr.Zero)
					id_onPanelExpanded_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onPanelExpanded", "(Landroid/view/View;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPanelExpanded_Landroid_view_View_, new JValue (p0));
			}

			[Register ("onPanelHidden", "(Landroid/view/View;)V", "GetOnPanelHidden_Landroid_view_View_Handler")]
			public unsafe void OnPanelHidden (global::Android.Views.View p0)
			{
				if (id_onPanelHidden_Landroid_view_View_ == IntPtr.Zero)
					id_onPanelHidden_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "onPanelHidden", "(Landroid/view/View;)V");
				JNIEnv.CallVoidMethod (Handle, id_onPanelHidden_Landroid_view_View_, new JValue (p0));
			}

			/// <summary>
			/// The slide amount crosses as a Java float, as the F in "(Landroid/view/View;F)V"
			/// requires.
			/// </summary>
			[Register ("onPanelSlide", "(Landroid/view/View;F)V", "GetOnPanelSlide_Landroid_view_View_FHandler")]
			public unsafe void OnPanelSlide (global::Android.Views.View p0, float p1)
			{
				if (id_onPanelSlide_Landroid_view_View_F == IntPtr.Zero)
					id_onPanelSlide_Landroid_view_View_F = JNIEnv.GetMethodID (class_ref, "onPanelSlide", "(Landroid/view/View;F)V");
				JNIEnv.CallVoidMethod (Handle, id_onPanelSlide_Landroid_view_View_F, new JValue (p0), new JValue (p1));
			}

		}
	}
}
