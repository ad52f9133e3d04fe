/*
 * Pager adapter that splits subcategories into pages of eight and shows them in order, with no
 * looping. Each page inflates the opened grid layout, fills a GridViewOpenedAdapter with its
 * slice, and colors the header from configuration. It also sends cell clicks to HomeActivity_v9
 * and disables all selection highlighting, and DestroyItem removes the page view again.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

using AppVociiOS;
using TaltaDex;
using Android.Graphics;
using SymeNia;

using AppVociShared.AppVociAlmemexWebService;

using Android.Support.V4.View;
using Android.Test.Mock;


using Android.Views.Animations;

using System.Timers;
using Koush;
using Android.Graphics.Drawables;

namespace GaldaLio {
	public class HomePagerAdapterOpened : PagerAdapter {

		public int numberOfPages;

		public Context context;

		private int cell_width;
		private int cell_height;

		public List <Com_partner_shop_category> subCategories;

		public HomePagerAdapterOpened (Context context) {
			this.context = context;
		}

		public HomePagerAdapterOpened (Context context, int cell_width, int cell_height, List<Com_partner_shop_category> subCategories) {
			this.context = context;

			this.cell_width = cell_width;
			this.cell_height = cell_height;

			this.subCategories = subCategories;

			// Rounded up, at least one page, e.g. 20 items give 3 pages and exactly 16 give 2.
			numberOfPages = Math.Max((subCategories.Count + 7) / 8, 1);
		}

		//  Create page
		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) {

			//Inflate the layouot for every mobile
			ViewGroup swipePage = (ViewGroup) LayoutInflater.From (context).Inflate(Resource.Layout.grid_subcategories_opened_v9, container, false);

			View header = swipePage.FindViewById<LinearLayout>(Resource.Id.grid_header);
			GridView gridView = swipePage.FindViewById<GridView>(Resource.Id.grid_subcategories);

			container.AddView(swipePage);

			// The position is used directly as the page index. For example, with 20 items, page 2
			// gets n = 20 - 16 = 4 and the slice GetRange(16, 4), while full pages are cut to 8.
			// An empty list gives one page with GetRange(0, 0).
			int n = subCategories.Count - (position * 8);
			if (n > 8) n = 8;

			List<Com_partner_shop_category> subCategoryCells = subCategories.GetRange (position * 8, n);
			gridView.Adapter = new GridViewOpenedAdapter (context, cell_width, cell_height, subCategoryCells);

			// Cell clicks are routed to HomeActivity_v9 next, so context must be that activity or
			// the cast throws InvalidCastException.
			header.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid ("homescreen_actionbar_background"));

			//Attach an item click listener to the GridView
			gridView.ItemClick += ((HomeActivity_v9)context).GridViewOpened_ItemClick;

			// The empty state set, last in the list, matches every state, so all cell states draw
			// transparently.
			StateListDrawable drawable = new StateListDrawable();
			drawable.AddState(new int[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.ScrollX }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.ScrollY }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateHovered }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateWindowFocused }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateSelected }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { Android.Resource.Attribute.StateLongPressable }, new ColorDrawable(Color.Transparent));
			drawable.AddState(new int[] { }, new ColorDrawable(Color.Transparent));
			gridView.Selector = drawable;

			//Return the swipe screen
			return swipePage;
		}

		//  Remove page
		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object objectValue) {
			container.RemoveView ((View)objectValue);
		}

		// How many pages?
		public override int Count {
			// Without the four-argument constructor numberOfPages is 0, and the pager still gets
			// one page.
			get {
				if (numberOfPages > 0) {
					return numberOfPages;
				} else {
					return 1;
				}
			}
		}

		/// <summary>
		/// A page is identified by the very view that InstantiateItem returned.
		/// </summary>
		public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) {			
			return view == (View)objectValue;
		}
	}
}
