/*
 * Two grid adapters render Com_partner_shop_category items as fixed-size cells, each with a bold
 * title and an image. GridViewClosedAdapter shows at most the first three items of its list in the
 * category_item_v9 layout, while GridViewOpenedAdapter shows every item in category_name_item_v9.
 * For each cell, GetView reuses or inflates a view, then either loads the category image from an
 * address built through AppVociSingleton or shows the placeholder drawable. The home pager
 * adapters feed both adapters page-sized slices, and any exception in GetView goes to
 * SKAndroidHelper instead of escaping.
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

namespace GaldaLio {
	public class GridViewClosedAdapter : BaseAdapter {

		Context context;
		List<Com_partner_shop_category> subcategories;

		private int cell_width, cell_height;

		// references to our images
		private int[] thumbIds = { 
			Resource.Drawable.modashop, Resource.Drawable.moda_donna, Resource.Drawable.moda_uomo, Resource.Drawable.intimo,
			Resource.Drawable.accessori, Resource.Drawable.beauty_care, Resource.Drawable.scarpe,	Resource.Drawable.sport
		};

		// Constructor
		public GridViewClosedAdapter(Context c, int cell_width, int cell_height, List<Com_partner_shop_category> subcategories) {
			context = c;

			this.cell_width = cell_width;
			this.cell_height = cell_height;

			this.subcategories = subcategories;
		}

		#region implemented abstract members of BaseAdapter

		/// <summary>
		/// Caps the grid at three cells: a list of 5 shows only items 0 to 2, a list of 2 shows
		/// both, and an empty list shows none.
		/// </summary>
		public override int Count {
			get {
				if (subcategories.Count > 3)
					return 3;
				else 
					return subcategories.Count;
			}
		}

		/// <summary>
		/// Returns no item object, so the position is the only link back to the category list.
		/// </summary>
		public override Java.Lang.Object GetItem (int position) {
			return null;
		}

		public override long GetItemId (int position) {
			return 0;
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {

			View gridView = null;

			try {

				// This is read first, so a bad position throws before gridView is assigned, and
				// the catch logs it and the method returns null.
				TaltaDex.Com_partner_shop_category current = subcategories[position];
				// A recycled convertView keeps its earlier layout and is only refreshed below. A
				// fresh cell is inflated without a parent, so the layout parameters set afterwards
				// decide its size.
				if (convertView == null) {

					gridView = new View(context);

					LayoutInflater Inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;

					gridView = Inflater.Inflate(Resource.Layout.category_item_v9, null);

				} else {
					gridView = convertView;
				}

				ImageView imageView = gridView.FindViewById<ImageView> (Resource.Id.image);
				TextView textView = gridView.FindViewById<TextView> (Resource.Id.text);

				// Only the empty string counts as no image. A null value goes on to
				// EscapeUriString, which throws ArgumentNullException, and the catch then returns
				// this cell without its size or title set.
				if (current.image != "") {
					
					String escapedURL = Uri.EscapeUriString(current.image);

					// The escaped URL is handed to AppVociSingleton twice: first to get a cache
					// path, then, together with that path, to get the address that is actually
					// loaded.
					String currentpicpath = AppVociSingleton.getShopImageCachePath(escapedURL);
					String serviceAddress = AppVociSingleton.getServiceAddressForImage(currentpicpath, escapedURL);

					// The placeholder drawable is shown while UrlImageViewHelper fetches the
					// address.
					UrlImageViewHelper.SetUrlDrawable(imageView, serviceAddress, Resource.Drawable.placeholder);

				} else {

					imageView.SetImageResource(Resource.Drawable.placeholder);

				}

				// Set the layout parameters
				gridView.LayoutParameters = new AbsListView.LayoutParams (cell_width, cell_height);

				textView.SetTypeface(null, TypefaceStyle.Bold);

				textView.Text = current.title; 


			} catch (Exception e) {
				SKAndroidHelper.manageException(e, context);
			}

			return gridView;
		}
		#endregion

	}

	public class GridViewOpenedAdapter : BaseAdapter {

		Context context;
		List<Com_partner_shop_category> subcategories;

		private int cell_width, cell_height;

		// references to our images
		private int[] thumbIds = { 
			Resource.Drawable.modashop, Resource.Drawable.moda_donna, Resource.Drawable.moda_uomo, Resource.Drawable.intimo,
			Resource.Drawable.accessori, Resource.Drawable.beauty_care, Resource.Drawable.scarpe,	Resource.Drawable.sport
		};

		// Constructor
		public GridViewOpenedAdapter(Context c, int cell_width, int cell_height, List<Com_partner_shop_category> subcategories) {
			context = c;

			this.cell_width = cell_width;
			this.cell_height = cell_height;

			this.subcategories = subcategories;
		}

		#region implemented abstract members of BaseAdapter

		public override int Count {
			// Unlike the closed grid there is no cap here, and HomePagerAdapterOpened passes at
			// most eight items per page.
			get { return subcategories.Count; }
		}

		public override Java.Lang.Object GetItem (int position) {
			return null;
		}

		public override long GetItemId (int position) {
			return 0;
		}

		public override View GetView(int position, View convertView, ViewGroup parent) {

			View gridView = null;

			try {

				TaltaDex.Com_partner_shop_category current = subcategories[position];
				if (convertView == null) {

					gridView = new View(context);

					LayoutInflater Inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;

					gridView = Inflater.Inflate(Resource.Layout.category_name_item_v9, null);

				} else {
					gridView = convertView;
				}

				ImageView imageView = gridView.FindViewById<ImageView> (Resource.Id.image);
				TextView textView = gridView.FindViewById<TextView> (Resource.Id.text);

				if (current.image != "") {

					String escapedURL = Uri.EscapeUriString(current.image);

					String currentpicpath = AppVociSingleton.getShopImageCachePath(escapedURL);
					String serviceAddress = AppVociSingleton.getServiceAddressForImage(currentpicpath, escapedURL);

					UrlImageViewHelper.SetUrlDrawable(imageView, serviceAddress, Resource.Drawable.placeholder);

				} else {

					imageView.SetImageResource(Resource.Drawable.placeholder);

				}

				// Set the layout parameters
				gridView.LayoutParameters = new AbsListView.LayoutParams(cell_width, cell_height);

				textView.SetTypeface(null, TypefaceStyle.Bold);

				textView.Text = current.title; 

			} catch (Exception e) {
				SKAndroidHelper.manageException(e, context);
			}

			return gridView;
		}
		#endregion

	}
}
