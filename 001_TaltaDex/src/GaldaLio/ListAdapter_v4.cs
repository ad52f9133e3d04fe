/*
 * Turns the activity's category list into list rows, each an image beside a bold title. A row
 * layout is inflated and sized from configuration only when no recycled view is passed in. The
 * image and title are rebound on every call. For the image, a non-empty image path is loaded from
 * a URL with a placeholder chosen by the owning activity's category_id. An empty path clears the
 * image and sets a category-specific background.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AppVociiOS;
using TaltaDex;
using Koush;
using SymeNia;

namespace GaldaLio
{
    /// <summary>
    /// Row ids are simply positions. Count and the indexer read the same list the activity holds,
    /// so both see the same categories.
    /// </summary>
    public class ListAdapter_v4 : BaseAdapter<Com_partner_shop_category>
    {
		List<Com_partner_shop_category> categories;
		ListActivity_v4 context;

		public ListAdapter_v4(ListActivity_v4 context, List<Com_partner_shop_category> categories)
		{
			this.context = context;
			this.categories = categories;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

        public override Com_partner_shop_category this[int position] {
			get { return categories[position]; }
		}

        public override int Count {
			get { return categories.Count; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Recycled rows skip the sizing below and only rebind content.
			View view = convertView;
			try
			{
				// re-use an existing view, if one is available
				if (view == null)
				{
					// otherwise create a new one
					view = context.LayoutInflater.Inflate(Resource.Layout.customlistcell, null);
					LinearLayout dummyLayout = view.FindViewById<LinearLayout>(Resource.Id.dummyLayout1);

                    View image = view.FindViewById<ImageView>(Resource.Id.itemImageView);

					TextView hotelNameLabel = view.FindViewById<TextView> (Resource.Id.textView1);

                    image.LayoutParameters = new LinearLayout.LayoutParams(AppVociSingleton.convertDpToPx(35), AppVociSingleton.convertDpToPx(35));


					image.LayoutParameters = new LinearLayout.LayoutParams(AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen1_cell_image_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen1_cell_image_height"));
					hotelNameLabel.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);


					// The row height comes from configuration; the wrapper layout's height sets
					// how tall each cell is.
					dummyLayout.LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen1_cell_height"));

				}

				ImageView itemImage = view.FindViewById<ImageView>(Resource.Id.itemImageView);
                if (categories[position].image != "")
                {   
                    // The path is escaped first, then resolved to a full address through the
                    // image-cache path and the service address.
                    string imageURIEscaped = System.Uri.EscapeUriString(categories[position].image);
                    string imagePath = AppVociSingleton.getServiceAddressForImage(AppVociSingleton.getShopImageCachePath(imageURIEscaped), imageURIEscaped);
                    
                    // The placeholder shown while loading depends on the screen's category_id. For
                    // example, id 4 uses the outlet drawable, and any id outside 1–6 uses
                    // item_standard.
                    switch (context.category_id) {
                    case 2:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable(Resource.Drawable.unione_fi_pi_si));
                        break;
                    case 3:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable(Resource.Drawable.unione_mi_to_ge));
                        break;
                    case 4:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable(Resource.Drawable.outlet));
                        break;
                    case 5:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable(Resource.Drawable.navigazione));
                        break;
                    case 1:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable (Resource.Drawable.category_center));
                        break;
                    case 6:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable(Resource.Drawable.category_airport));
                        break;
                    default:
						UrlImageViewHelper.SetUrlDrawable(itemImage, imagePath, context.Resources.GetDrawable (Resource.Drawable.item_standard));
					break;
	                }
                } else {
					// A recycled row drops the image it loaded before.
					itemImage.SetImageDrawable(null);
					// This switch has no default case, so for ids outside 1–6 no background is set
					// here.
					switch (context.category_id) {
					case 2:
						using (Drawable unioneFiPiSiDrawable = context.Resources.GetDrawable (Resource.Drawable.unione_fi_pi_si)) {
							itemImage.SetBackgroundDrawable(unioneFiPiSiDrawable);
						}
						break;
					case 3:
						using (Drawable unioneMiToGeDrawable = context.Resources.GetDrawable (Resource.Drawable.unione_mi_to_ge)) {
							itemImage.SetBackgroundDrawable(unioneMiToGeDrawable);
						}
						break;
					case 4:
						using (Drawable outletDrawable = context.Resources.GetDrawable (Resource.Drawable.outlet)) {
							itemImage.SetBackgroundDrawable(outletDrawable);
						}
						break;
					case 5:
						using (Drawable navigazioneDrawable = context.Resources.GetDrawable (Resource.Drawable.navigazione)) {
							itemImage.SetBackgroundDrawable(navigazioneDrawable);
						}
						break;
					case 1:
						using (Drawable centerDrawable = context.Resources.GetDrawable (Resource.Drawable.category_center)) {
							itemImage.SetBackgroundDrawable(centerDrawable);
						}
						break;
					case 6:
						using (Drawable airportDrawable = context.Resources.GetDrawable (Resource.Drawable.category_airport)) {
							itemImage.SetBackgroundDrawable(airportDrawable);
						}
						break;
					}
                }

				// set the item name
				TextView label = view.FindViewById<TextView>(Resource.Id.textView1);
				label.Text = categories[position].title;

			} catch (Exception ex) {
				// On an exception the view is returned as it stands, possibly partly bound.
				ex.manageException (context);
			}

			return view;
		}
    }
}
