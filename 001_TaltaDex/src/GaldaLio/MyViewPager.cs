/*
 * ViewPager whose swiping can be switched off. While pagingEnabled is false, both touch handlers
 * return false without calling the base pager, so touches are neither intercepted nor used to
 * change page. Paging starts enabled, and setPagingEnabled toggles it at any time.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


using AppVociShared.AppVociAlmemexWebService;
using Android.Util;

using AppVociiOS;
using TaltaDex;
using Android.Graphics;
using Android.App;
using SymeNia;
using System.Timers;
using Android.Graphics.Drawables;

namespace GaldaLio {
	public class MyViewPager : Android.Support.V4.View.ViewPager {

		private bool pagingEnabled = true;

		public MyViewPager (Context context, IAttributeSet attrs) : base(context, attrs) {
		}

		public MyViewPager (Context context) : base(context) {
		}

		public override bool OnTouchEvent(MotionEvent e) {
			return this.pagingEnabled && base.OnTouchEvent (e);
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev){
			return this.pagingEnabled && base.OnInterceptTouchEvent(ev);
		}

		public void setPagingEnabled(bool b) {
			pagingEnabled = b;
		}	
	}
}
