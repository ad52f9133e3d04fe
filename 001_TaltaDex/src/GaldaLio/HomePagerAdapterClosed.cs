/*
 * Pager adapter that splits a category's subcategories into pages of three. It makes the pager
 * appear endless by reporting numberOfPages times LOOPS_COUNT pages and folding each position back
 * with a modulo. Each page inflates the closed grid layout, fills it with a GridViewClosedAdapter
 * over its slice, and colors the header from configuration. It also wires cell clicks to
 * HomeActivity_v9 and removes every selection highlight. SetPrimaryItem records the page the pager
 * currently shows in activeView.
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
	public class HomePagerAdapterClosed : PagerAdapter {

		public int numberOfPages;

		public Context context;

		private int cell_width;
		private int cell_height;

		public List <Com_partner_shop_category> subCategories;

		public View activeView {
			get;
			protected set;
		}

		/// <summary>
		/// Repetition factor for the endless effect. For example, 3 pages make Count 30000, and
		/// position 29999 folds back to page 2.
		/// </summary>
		public int LOOPS_COUNT = 10000;

		public HomePagerAdapterClosed (Context context) {
			this.context = context;
		}

		public HomePagerAdapterClosed (Context context, int cell_width, int cell_height, List<Com_partner_shop_category> subCategories) {
			this.context = context;

			this.cell_width = cell_width;
			this.cell_height = cell_height;

			this.subCategories = subCategories;

			// Rounded up, at least one page, e.g. 7 items give 3 pages of 3, 3 and 1, and 6 give 2.
			numberOfPages = Math.Max((subCategories.Count + 2) / 3, 1);
		}

		//  Create page
		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position) {

			//Inflate the layouot for every mobile
			ViewGroup swipePage = (ViewGroup) LayoutInflater.From (context).Inflate(Resource.Layout.grid_subcategories_closed_v9, container, false);

			View header = swipePage.FindViewById<LinearLayout>(Resource.Id.grid_header);
			GridView gridView = swipePage.FindViewById<GridView>(Resource.Id.grid_subcategories);

			container.AddView(swipePage);

			// Folds the virtual position to a real page. For example, with 7 items (3 pages),
			// position 5 becomes 2, giving n = 7 - 6 = 1 and the slice GetRange(6, 1). An empty
			// list still has one page and yields an empty slice from GetRange(0, 0).
			position %= numberOfPages;

			int n = subCategories.Count - (position * 3);
			if (n > 3) n = 3;

			List<Com_partner_shop_category> subCategoryCells = subCategories.GetRange (position * 3, n);
			gridView.Adapter = new GridViewClosedAdapter (context, cell_width, cell_height, subCategoryCells);

			// The click wiring after this casts context to HomeActivity_v9, so any other context
			// throws InvalidCastException here.
			header.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid ("homescreen_actionbar_background"));

			//Attach an item click listener to the GridView
			gridView.ItemClick += ((HomeActivity_v9)context).GridViewClosed_ItemClick;

			// Every entry, ending with the empty state set that matches anything, maps to a
			// transparent drawable, so pressing or selecting a cell draws no highlight.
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
			// With the context-only constructor numberOfPages stays 0, so the pager is told there
			// is one page.
			get {
				if (numberOfPages > 0) {
					return numberOfPages * LOOPS_COUNT;
				} else {
					return 1;
				}
			}
		}

		public override bool IsViewFromObject(View view, Java.Lang.Object objectValue) {
			return view == (View)objectValue;
		}

		/// <summary>
		/// activeView is cleared first and set only when the object is a View, so a non-view object
		/// leaves it null.
		/// </summary>
		public override void SetPrimaryItem (ViewGroup container, int position, Java.Lang.Object objectValue)
		{
			base.SetPrimaryItem (container, position, objectValue);

			activeView = null;

			if (objectValue is View) {
				activeView = objectValue as View;
			}
		}
	}
}
