/*
 * Adapter for the home grid of eight top-level categories. Each cell uses the
 * category_name_item_v9 layout at a fixed cell size. It shows a bundled drawable chosen by
 * position from thumbIds and the title of the category at that same position.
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
	public class HomeAdapter_v9: BaseAdapter {

		Context context;
		List<TaltaDex.Com_partner_shop_category_name> categories;

		private int cell_width, cell_height;

		// references to our images
		private int[] thumbIds = { 
			Resource.Drawable.modashop, Resource.Drawable.moda_donna, Resource.Drawable.moda_uomo, Resource.Drawable.intimo,
			Resource.Drawable.accessori, Resource.Drawable.beauty_care, Resource.Drawable.scarpe,	Resource.Drawable.sport
		};

		// Constructor
		public HomeAdapter_v9(Context c, int cell_width, int cell_height, List<Com_partner_shop_category_name> categories) {

			context = c;
			this.cell_width = cell_width;
			this.cell_height = cell_height;
			this.categories = categories;
		}

		#region implemented abstract members of BaseAdapter

		public override int Count {
			// Fixed to match the eight drawables in thumbIds. With a shorter category list,
			// GetView throws for the missing positions and the catch returns null for those cells.
			get { return 8; }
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

				TaltaDex.Com_partner_shop_category_name current = categories[position];
				if (convertView == null) {

					gridView = new View(context);

					LayoutInflater Inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;

					gridView = Inflater.Inflate(Resource.Layout.category_name_item_v9, null);

				} else {
					gridView = convertView;
				}

				ImageView imageView = gridView.FindViewById<ImageView> (Resource.Id.image);
				TextView textView = gridView.FindViewById<TextView> (Resource.Id.text);

				// The picture comes from the position, not from the category, so the category list
				// order must match thumbIds. For example, position 1 always shows moda_donna.
				imageView.SetImageResource (thumbIds [position]);
				textView.Text = current.title;

				// Set the layout parameters
				gridView.LayoutParameters = new AbsListView.LayoutParams (cell_width, cell_height);

				textView.SetTypeface(null, TypefaceStyle.Bold);

			} catch (Exception e) {
				SKAndroidHelper.manageException(e, context);
			}

			return gridView;
		}
		#endregion

	}
}
