/*
 * Lets C# drive a Java drag helper and its callback class through JNI. Each instance method of
 * ViewDragHelper and Callback looks up its Java method ID once into a static field. It then calls
 * Java virtually when the object is exactly ThresholdType, and nonvirtually through ThresholdClass
 * for C# subclasses, so base calls from overrides reach Java's code. The two static Create
 * overloads build a helper on the Java side and wrap the returned reference in a C# peer.
 * CallbackInvoker lets a Java-implemented Callback serve where C# expects one by forwarding
 * TryCaptureView to it.
 */
using System;
using Android.Runtime;

namespace Com.Calrato.Slidinguppanel {

	// The members of ViewDragHelper and its Callback that their connectors call, in the style of the rest of the binding.
	public partial class ViewDragHelper {

		/// <summary>
		/// The signature "(Landroid/view/View;ZIIII)Z" has four ints after the boolean, one more
		/// than the panel layout's canScroll, so this is a different Java method. p0 to p5 map in
		/// order to the View, the boolean and the four ints.
		/// </summary>
		[Register ("canScroll", "(Landroid/view/View;ZIIII)Z", "GetCanScroll_Landroid_view_View_ZIIIIHandler")]
		protected virtual bool CanScroll (global::Android.Views.View p0, bool p1, int p2, int p3, int p4, int p5)
		{
			// IntPtr.Zero marks an ID not yet fetched; the first call on any instance stores it in
			// the static field, and all later calls reuse it.
			if (id_canScroll_Landroid_view_View_ZIIII == IntPtr.Zero) {
				id_canScroll_Landroid_view_View_ZIIII = JNIEnv.GetMethodID (class_ref, "canScroll", "(Landroid/view/View;ZIIII)Z");
			}

			try {
				// Objects of exactly the bound type call Java virtually. When a C# subclass
				// overrides CanScroll and calls base, the call lands here, and the nonvirtual call
				// on ThresholdClass keeps Java from dispatching back into that override.
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_canScroll_Landroid_view_View_ZIIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "canScroll", "(Landroid/view/View;ZIIII)Z"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4), new JValue (p5));
			} finally {
			}
		}

		/// <summary>
		/// "(Landroid/view/View;I)V": the child View and an int go to Java in that order, and
		/// nothing comes back.
		/// </summary>
		[Register ("captureChildView", "(Landroid/view/View;I)V", "GetCaptureChildView_Landroid_view_View_IHandler")]
		public virtual void CaptureChildView (global::Android.Views.View p0, int p1)
		{
			if (id_captureChildView_Landroid_view_View_I == IntPtr.Zero) {
				id_captureChildView_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "captureChildView", "(Landroid/view/View;I)V");
			}

			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_captureChildView_Landroid_view_View_I, new JValue (p0), new JValue (p1));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "captureChildView", "(Landroid/view/View;I)V"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// checkTouchSlop is overloaded in Java as (I)Z and (II)Z. This one-int form and the
		/// two-int form keep separate ID fields, and C# chooses between them by argument count just
		/// as Java would.
		/// </summary>
		[Register ("checkTouchSlop", "(I)Z", "GetCheckTouchSlop_IHandler")]
		public virtual bool CheckTouchSlop (int p0)
		{
			if (id_checkTouchSlop_I == IntPtr.Zero) {
				id_checkTouchSlop_I = JNIEnv.GetMethodID (class_ref, "checkTouchSlop", "(I)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_checkTouchSlop_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkTouchSlop", "(I)Z"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Both ints are forwarded unchanged, and the Java boolean result is returned.
		/// </summary>
		[Register ("checkTouchSlop", "(II)Z", "GetCheckTouchSlop_IIHandler")]
		public virtual bool CheckTouchSlop (int p0, int p1)
		{
			if (id_checkTouchSlop_II == IntPtr.Zero) {
				id_checkTouchSlop_II = JNIEnv.GetMethodID (class_ref, "checkTouchSlop", "(II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_checkTouchSlop_II, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "checkTouchSlop", "(II)Z"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// "(Z)Z": one boolean in and one out; JValue(bool) carries p0 as a jboolean.
		/// </summary>
		[Register ("continueSettling", "(Z)Z", "GetContinueSettling_ZHandler")]
		public virtual bool ContinueSettling (bool p0)
		{
			if (id_continueSettling_Z == IntPtr.Zero) {
				id_continueSettling_Z = JNIEnv.GetMethodID (class_ref, "continueSettling", "(Z)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_continueSettling_Z, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "continueSettling", "(Z)Z"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Create is static, so it fetches its ID with GetStaticMethodID and calls on class_ref
		/// with no instance handle and no ThresholdType branch. The empty third Register argument
		/// means there is no connector, since Java has nothing here to call back into C#.
		/// </summary>
		[Register ("create", "(Landroid/view/ViewGroup;Lcom/calrato/slidinguppanel/ViewDragHelper$Callback;)Lcom/calrato/slidinguppanel/ViewDragHelper;", "")]
		public static global::Com.Calrato.Slidinguppanel.ViewDragHelper Create (global::Android.Views.ViewGroup p0, global::Com.Calrato.Slidinguppanel.ViewDragHelper.Callback p1)
		{
			if (id_create_Landroid_view_ViewGroup_Lcom_calrato_slidinguppanel_ViewDragHelper_Callback_ == IntPtr.Zero) {
				id_create_Landroid_view_ViewGroup_Lcom_calrato_slidinguppanel_ViewDragHelper_Callback_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/view/ViewGroup;Lcom/calrato/slidinguppanel/ViewDragHelper$Callback;)Lcom/calrato/slidinguppanel/ViewDragHelper;");
			}

			try {
				// GetObject wraps the Java helper's returned local reference in a C#
				// ViewDragHelper peer, reusing an existing peer if there is one; TransferLocalRef
				// hands that reference to the peer.
				return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.ViewDragHelper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_view_ViewGroup_Lcom_calrato_slidinguppanel_ViewDragHelper_Callback_, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// This overload adds a float between the parent and the callback, matching the F in its
		/// signature. The three JValues are therefore the ViewGroup, the float and the callback, in
		/// that order.
		/// </summary>
		[Register ("create", "(Landroid/view/ViewGroup;FLcom/calrato/slidinguppanel/ViewDragHelper$Callback;)Lcom/calrato/slidinguppanel/ViewDragHelper;", "")]
		public static global::Com.Calrato.Slidinguppanel.ViewDragHelper Create (global::Android.Views.ViewGroup p0, float p1, global::Com.Calrato.Slidinguppanel.ViewDragHelper.Callback p2)
		{
			if (id_create_Landroid_view_ViewGroup_FLcom_calrato_slidinguppanel_ViewDragHelper_Callback_ == IntPtr.Zero) {
				id_create_Landroid_view_ViewGroup_FLcom_calrato_slidinguppanel_ViewDragHelper_Callback_ = JNIEnv.GetStaticMethodID (class_ref, "create", "(Landroid/view/ViewGroup;FLcom/calrato/slidinguppanel/ViewDragHelper$Callback;)Lcom/calrato/slidinguppanel/ViewDragHelper;");
			}

			try {
				return global::Java.Lang.Object.GetObject<global::Com.Calrato.Slidinguppanel.ViewDragHelper> (JNIEnv.CallStaticObjectMethod  (class_ref, id_create_Landroid_view_ViewGroup_FLcom_calrato_slidinguppanel_ViewDragHelper_Callback_, new JValue (p0), new JValue (p1), new JValue (p2)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// The Java View result is wrapped as a C# peer through GetObject with TransferLocalRef on
		/// both the virtual and the nonvirtual path, and the two ints go to Java unchanged.
		/// </summary>
		[Register ("findTopChildUnder", "(II)Landroid/view/View;", "GetFindTopChildUnder_IIHandler")]
		public virtual global::Android.Views.View FindTopChildUnder (int p0, int p1)
		{
			if (id_findTopChildUnder_II == IntPtr.Zero) {
				id_findTopChildUnder_II = JNIEnv.GetMethodID (class_ref, "findTopChildUnder", "(II)Landroid/view/View;");
			}

			try {
				if (GetType () == ThresholdType)
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallObjectMethod  (Handle, id_findTopChildUnder_II, new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
				else
					return global::Java.Lang.Object.GetObject<global::Android.Views.View> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "findTopChildUnder", "(II)Landroid/view/View;"), new JValue (p0), new JValue (p1)), JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// "(IIII)V": four ints are forwarded in order, with a void result.
		/// </summary>
		[Register ("flingCapturedView", "(IIII)V", "GetFlingCapturedView_IIIIHandler")]
		public virtual void FlingCapturedView (int p0, int p1, int p2, int p3)
		{
			if (id_flingCapturedView_IIII == IntPtr.Zero) {
				id_flingCapturedView_IIII = JNIEnv.GetMethodID (class_ref, "flingCapturedView", "(IIII)V");
			}

			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_flingCapturedView_IIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "flingCapturedView", "(IIII)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3));
			} finally {
			}
		}

		/// <summary>
		/// Two ints go in, and Java's boolean is returned unchanged.
		/// </summary>
		[Register ("isCapturedViewUnder", "(II)Z", "GetIsCapturedViewUnder_IIHandler")]
		public virtual bool IsCapturedViewUnder (int p0, int p1)
		{
			if (id_isCapturedViewUnder_II == IntPtr.Zero) {
				id_isCapturedViewUnder_II = JNIEnv.GetMethodID (class_ref, "isCapturedViewUnder", "(II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isCapturedViewUnder_II, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isCapturedViewUnder", "(II)Z"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// isEdgeTouched also has a one-int and a two-int Java overload. Each form keeps its own ID
		/// field and signature string, and a mismatch between them would reach the wrong Java
		/// method.
		/// </summary>
		[Register ("isEdgeTouched", "(I)Z", "GetIsEdgeTouched_IHandler")]
		public virtual bool IsEdgeTouched (int p0)
		{
			if (id_isEdgeTouched_I == IntPtr.Zero) {
				id_isEdgeTouched_I = JNIEnv.GetMethodID (class_ref, "isEdgeTouched", "(I)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isEdgeTouched_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEdgeTouched", "(I)Z"), new JValue (p0));
			} finally {
			}
		}

		[Register ("isEdgeTouched", "(II)Z", "GetIsEdgeTouched_IIHandler")]
		public virtual bool IsEdgeTouched (int p0, int p1)
		{
			if (id_isEdgeTouched_II == IntPtr.Zero) {
				id_isEdgeTouched_II = JNIEnv.GetMethodID (class_ref, "isEdgeTouched", "(II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isEdgeTouched_II, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isEdgeTouched", "(II)Z"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// One int goes in, and the Java boolean comes back.
		/// </summary>
		[Register ("isPointerDown", "(I)Z", "GetIsPointerDown_IHandler")]
		public virtual bool IsPointerDown (int p0)
		{
			if (id_isPointerDown_I == IntPtr.Zero) {
				id_isPointerDown_I = JNIEnv.GetMethodID (class_ref, "isPointerDown", "(I)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isPointerDown_I, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isPointerDown", "(I)Z"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// "(Landroid/view/View;II)Z": a View and then two ints, in the order p0, p1, p2.
		/// </summary>
		[Register ("isViewUnder", "(Landroid/view/View;II)Z", "GetIsViewUnder_Landroid_view_View_IIHandler")]
		public virtual bool IsViewUnder (global::Android.Views.View p0, int p1, int p2)
		{
			if (id_isViewUnder_Landroid_view_View_II == IntPtr.Zero) {
				id_isViewUnder_Landroid_view_View_II = JNIEnv.GetMethodID (class_ref, "isViewUnder", "(Landroid/view/View;II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_isViewUnder_Landroid_view_View_II, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isViewUnder", "(Landroid/view/View;II)Z"), new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		/// <summary>
		/// The event crosses as the Java reference held by p0, and the method returns nothing.
		/// </summary>
		[Register ("processTouchEvent", "(Landroid/view/MotionEvent;)V", "GetProcessTouchEvent_Landroid_view_MotionEvent_Handler")]
		public virtual void ProcessTouchEvent (global::Android.Views.MotionEvent p0)
		{
			if (id_processTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero) {
				id_processTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "processTouchEvent", "(Landroid/view/MotionEvent;)V");
			}

			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_processTouchEvent_Landroid_view_MotionEvent_, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "processTouchEvent", "(Landroid/view/MotionEvent;)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// One int is forwarded unchanged.
		/// </summary>
		[Register ("setEdgeTrackingEnabled", "(I)V", "GetSetEdgeTrackingEnabled_IHandler")]
		public virtual void SetEdgeTrackingEnabled (int p0)
		{
			if (id_setEdgeTrackingEnabled_I == IntPtr.Zero) {
				id_setEdgeTrackingEnabled_I = JNIEnv.GetMethodID (class_ref, "setEdgeTrackingEnabled", "(I)V");
			}

			try {
				if (GetType () == ThresholdType)
					JNIEnv.CallVoidMethod  (Handle, id_setEdgeTrackingEnabled_I, new JValue (p0));
				else
					JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setEdgeTrackingEnabled", "(I)V"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// Two ints go in, and Java's boolean result comes out.
		/// </summary>
		[Register ("settleCapturedViewAt", "(II)Z", "GetSettleCapturedViewAt_IIHandler")]
		public virtual bool SettleCapturedViewAt (int p0, int p1)
		{
			if (id_settleCapturedViewAt_II == IntPtr.Zero) {
				id_settleCapturedViewAt_II = JNIEnv.GetMethodID (class_ref, "settleCapturedViewAt", "(II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_settleCapturedViewAt_II, new JValue (p0), new JValue (p1));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "settleCapturedViewAt", "(II)Z"), new JValue (p0), new JValue (p1));
			} finally {
			}
		}

		/// <summary>
		/// The event is passed the same way as in ProcessTouchEvent, but here Java returns a
		/// boolean, which is passed back unchanged.
		/// </summary>
		[Register ("shouldInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z", "GetShouldInterceptTouchEvent_Landroid_view_MotionEvent_Handler")]
		public virtual bool ShouldInterceptTouchEvent (global::Android.Views.MotionEvent p0)
		{
			if (id_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ == IntPtr.Zero) {
				id_shouldInterceptTouchEvent_Landroid_view_MotionEvent_ = JNIEnv.GetMethodID (class_ref, "shouldInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_shouldInterceptTouchEvent_Landroid_view_MotionEvent_, new JValue (p0));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "shouldInterceptTouchEvent", "(Landroid/view/MotionEvent;)Z"), new JValue (p0));
			} finally {
			}
		}

		/// <summary>
		/// A View and two ints go in and a boolean comes out, per "(Landroid/view/View;II)Z".
		/// </summary>
		[Register ("smoothSlideViewTo", "(Landroid/view/View;II)Z", "GetSmoothSlideViewTo_Landroid_view_View_IIHandler")]
		public virtual bool SmoothSlideViewTo (global::Android.Views.View p0, int p1, int p2)
		{
			if (id_smoothSlideViewTo_Landroid_view_View_II == IntPtr.Zero) {
				id_smoothSlideViewTo_Landroid_view_View_II = JNIEnv.GetMethodID (class_ref, "smoothSlideViewTo", "(Landroid/view/View;II)Z");
			}

			try {
				if (GetType () == ThresholdType)
					return JNIEnv.CallBooleanMethod  (Handle, id_smoothSlideViewTo_Landroid_view_View_II, new JValue (p0), new JValue (p1), new JValue (p2));
				else
					return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "smoothSlideViewTo", "(Landroid/view/View;II)Z"), new JValue (p0), new JValue (p1), new JValue (p2));
			} finally {
			}
		}

		public abstract partial class Callback {

			/// <summary>
			/// Callback is abstract in C#, yet these members are virtual with Java bodies behind
			/// them, so a C# subclass overrides only what it needs. A base call from such an
			/// override reaches Java's implementation through the nonvirtual branch. The int result
			/// comes back from CallIntMethod or CallNonvirtualIntMethod.
			/// </summary>
			[Register ("clampViewPositionHorizontal", "(Landroid/view/View;II)I", "GetClampViewPositionHorizontal_Landroid_view_View_IIHandler")]
			public virtual int ClampViewPositionHorizontal (global::Android.Views.View p0, int p1, int p2)
			{
				if (id_clampViewPositionHorizontal_Landroid_view_View_II == IntPtr.Zero) {
					id_clampViewPositionHorizontal_Landroid_view_View_II = JNIEnv.GetMethodID (class_ref, "clampViewPositionHorizontal", "(Landroid/view/View;II)I");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_clampViewPositionHorizontal_Landroid_view_View_II, new JValue (p0), new JValue (p1), new JValue (p2));
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clampViewPositionHorizontal", "(Landroid/view/View;II)I"), new JValue (p0), new JValue (p1), new JValue (p2));
				} finally {
				}
			}

			/// <summary>
			/// Mirrors ClampViewPositionHorizontal with its own ID field: a View and two ints go
			/// in, and an int comes out.
			/// </summary>
			[Register ("clampViewPositionVertical", "(Landroid/view/View;II)I", "GetClampViewPositionVertical_Landroid_view_View_IIHandler")]
			public virtual int ClampViewPositionVertical (global::Android.Views.View p0, int p1, int p2)
			{
				if (id_clampViewPositionVertical_Landroid_view_View_II == IntPtr.Zero) {
					id_clampViewPositionVertical_Landroid_view_View_II = JNIEnv.GetMethodID (class_ref, "clampViewPositionVertical", "(Landroid/view/View;II)I");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_clampViewPositionVertical_Landroid_view_View_II, new JValue (p0), new JValue (p1), new JValue (p2));
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clampViewPositionVertical", "(Landroid/view/View;II)I"), new JValue (p0), new JValue (p1), new JValue (p2));
				} finally {
				}
			}

			/// <summary>
			/// "(I)I": one int goes in, and Java's int result comes out.
			/// </summary>
			[Register ("getOrderedChildIndex", "(I)I", "GetGetOrderedChildIndex_IHandler")]
			public virtual int GetOrderedChildIndex (int p0)
			{
				if (id_getOrderedChildIndex_I == IntPtr.Zero) {
					id_getOrderedChildIndex_I = JNIEnv.GetMethodID (class_ref, "getOrderedChildIndex", "(I)I");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getOrderedChildIndex_I, new JValue (p0));
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getOrderedChildIndex", "(I)I"), new JValue (p0));
				} finally {
				}
			}

			/// <summary>
			/// Takes the child View and returns Java's int.
			/// </summary>
			[Register ("getViewHorizontalDragRange", "(Landroid/view/View;)I", "GetGetViewHorizontalDragRange_Landroid_view_View_Handler")]
			public virtual int GetViewHorizontalDragRange (global::Android.Views.View p0)
			{
				if (id_getViewHorizontalDragRange_Landroid_view_View_ == IntPtr.Zero) {
					id_getViewHorizontalDragRange_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "getViewHorizontalDragRange", "(Landroid/view/View;)I");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getViewHorizontalDragRange_Landroid_view_View_, new JValue (p0));
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewHorizontalDragRange", "(Landroid/view/View;)I"), new JValue (p0));
				} finally {
				}
			}

			/// <summary>
			/// The vertical counterpart, with its own cached ID.
			/// </summary>
			[Register ("getViewVerticalDragRange", "(Landroid/view/View;)I", "GetGetViewVerticalDragRange_Landroid_view_View_Handler")]
			public virtual int GetViewVerticalDragRange (global::Android.Views.View p0)
			{
				if (id_getViewVerticalDragRange_Landroid_view_View_ == IntPtr.Zero) {
					id_getViewVerticalDragRange_Landroid_view_View_ = JNIEnv.GetMethodID (class_ref, "getViewVerticalDragRange", "(Landroid/view/View;)I");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallIntMethod  (Handle, id_getViewVerticalDragRange_Landroid_view_View_, new JValue (p0));
					else
						return JNIEnv.CallNonvirtualIntMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "getViewVerticalDragRange", "(Landroid/view/View;)I"), new JValue (p0));
				} finally {
				}
			}

			/// <summary>
			/// Two ints are forwarded, with a void result.
			/// </summary>
			[Register ("onEdgeDragStarted", "(II)V", "GetOnEdgeDragStarted_IIHandler")]
			public virtual void OnEdgeDragStarted (int p0, int p1)
			{
				if (id_onEdgeDragStarted_II == IntPtr.Zero) {
					id_onEdgeDragStarted_II = JNIEnv.GetMethodID (class_ref, "onEdgeDragStarted", "(II)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onEdgeDragStarted_II, new JValue (p0), new JValue (p1));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onEdgeDragStarted", "(II)V"), new JValue (p0), new JValue (p1));
				} finally {
				}
			}

			/// <summary>
			/// One int goes in and a boolean comes out.
			/// </summary>
			[Register ("onEdgeLock", "(I)Z", "GetOnEdgeLock_IHandler")]
			public virtual bool OnEdgeLock (int p0)
			{
				if (id_onEdgeLock_I == IntPtr.Zero) {
					id_onEdgeLock_I = JNIEnv.GetMethodID (class_ref, "onEdgeLock", "(I)Z");
				}

				try {
					if (GetType () == ThresholdType)
						return JNIEnv.CallBooleanMethod  (Handle, id_onEdgeLock_I, new JValue (p0));
					else
						return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onEdgeLock", "(I)Z"), new JValue (p0));
				} finally {
				}
			}

			[Register ("onEdgeTouched", "(II)V", "GetOnEdgeTouched_IIHandler")]
			public virtual void OnEdgeTouched (int p0, int p1)
			{
				if (id_onEdgeTouched_II == IntPtr.Zero) {
					id_onEdgeTouched_II = JNIEnv.GetMethodID (class_ref, "onEdgeTouched", "(II)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onEdgeTouched_II, new JValue (p0), new JValue (p1));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onEdgeTouched", "(II)V"), new JValue (p0), new JValue (p1));
				} finally {
				}
			}

			/// <summary>
			/// A View and an int go to Java, and nothing returns.
			/// </summary>
			[Register ("onViewCaptured", "(Landroid/view/View;I)V", "GetOnViewCaptured_Landroid_view_View_IHandler")]
			public virtual void OnViewCaptured (global::Android.Views.View p0, int p1)
			{
				if (id_onViewCaptured_Landroid_view_View_I == IntPtr.Zero) {
					id_onViewCaptured_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "onViewCaptured", "(Landroid/view/View;I)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onViewCaptured_Landroid_view_View_I, new JValue (p0), new JValue (p1));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onViewCaptured", "(Landroid/view/View;I)V"), new JValue (p0), new JValue (p1));
				} finally {
				}
			}

			/// <summary>
			/// One int goes in, with a void result.
			/// </summary>
			[Register ("onViewDragStateChanged", "(I)V", "GetOnViewDragStateChanged_IHandler")]
			public virtual void OnViewDragStateChanged (int p0)
			{
				if (id_onViewDragStateChanged_I == IntPtr.Zero) {
					id_onViewDragStateChanged_I = JNIEnv.GetMethodID (class_ref, "onViewDragStateChanged", "(I)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onViewDragStateChanged_I, new JValue (p0));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onViewDragStateChanged", "(I)V"), new JValue (p0));
				} finally {
				}
			}

			/// <summary>
			/// "(Landroid/view/View;IIII)V": the View and then four ints, forwarded as p1 to p4 in
			/// order.
			/// </summary>
			[Register ("onViewPositionChanged", "(Landroid/view/View;IIII)V", "GetOnViewPositionChanged_Landroid_view_View_IIIIHandler")]
			public virtual void OnViewPositionChanged (global::Android.Views.View p0, int p1, int p2, int p3, int p4)
			{
				if (id_onViewPositionChanged_Landroid_view_View_IIII == IntPtr.Zero) {
					id_onViewPositionChanged_Landroid_view_View_IIII = JNIEnv.GetMethodID (class_ref, "onViewPositionChanged", "(Landroid/view/View;IIII)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onViewPositionChanged_Landroid_view_View_IIII, new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onViewPositionChanged", "(Landroid/view/View;IIII)V"), new JValue (p0), new JValue (p1), new JValue (p2), new JValue (p3), new JValue (p4));
				} finally {
				}
			}

			/// <summary>
			/// The two floats cross as jfloat values, per the FF in the signature.
			/// </summary>
			[Register ("onViewReleased", "(Landroid/view/View;FF)V", "GetOnViewReleased_Landroid_view_View_FFHandler")]
			public virtual void OnViewReleased (global::Android.Views.View p0, float p1, float p2)
			{
				if (id_onViewReleased_Landroid_view_View_FF == IntPtr.Zero) {
					id_onViewReleased_Landroid_view_View_FF = JNIEnv.GetMethodID (class_ref, "onViewReleased", "(Landroid/view/View;FF)V");
				}

				try {
					if (GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_onViewReleased_Landroid_view_View_FF, new JValue (p0), new JValue (p1), new JValue (p2));
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "onViewReleased", "(Landroid/view/View;FF)V"), new JValue (p0), new JValue (p1), new JValue (p2));
				} finally {
				}
			}

		}

		internal partial class CallbackInvoker {

			/// <summary>
			/// tryCaptureView is abstract in Callback, so the invoker, which wraps a Java object
			/// implementing Callback, must override it. It always calls virtually, with no
			/// ThresholdType test, so the Java object's own implementation runs.
			/// </summary>
			[Register ("tryCaptureView", "(Landroid/view/View;I)Z", "GetTryCaptureView_Landroid_view_View_IHandler")]
			public override bool TryCaptureView (global::Android.Views.View p0, int p1)
			{
				if (id_tryCaptureView_Landroid_view_View_I == IntPtr.Zero)
					id_tryCaptureView_Landroid_view_View_I = JNIEnv.GetMethodID (class_ref, "tryCaptureView", "(Landroid/view/View;I)Z");
				return JNIEnv.CallBooleanMethod  (Handle, id_tryCaptureView_Landroid_view_View_I, new JValue (p0), new JValue (p1));
			}
		}
	}
}
