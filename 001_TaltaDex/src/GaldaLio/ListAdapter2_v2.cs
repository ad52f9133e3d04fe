/*
 * Feeds a ListView with shop entries using two row layouts: an entry whose img1 is not empty gets
 * an image row whose picture is fetched through UrlImageViewHelper, while an empty img1 gets a
 * text-only row. GetView reuses recycled views through holder objects stored in View.Tag, and
 * since ListView recycles per view type, a recycled view always carries the holder for its own
 * layout. The image height of an image row follows the list width at a 640:390 ratio unless the
 * configuration sets a height. Both row kinds show the address and a distance in metres or
 * kilometres. OnLoaded runs when a download ends, hiding that row's progress bar and notifying an
 * open detail activity whose image has the same address.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using TaltaDex;
using SymeNia;
using AppVociiOS;
using Koush;

namespace GaldaLio
{
    /// <summary>
    /// Implementing IUrlImageViewCallback lets this adapter be passed as the callback to
    /// SetUrlDrawable, so OnLoaded receives each completed image.
    /// </summary>
    public class ListAdapter2_v2 : BaseAdapter<Com_partner_shop_mobile>, IUrlImageViewCallback
    {
        /// <summary>
        /// mobiles_bmp is sized to this list at construction and in clearBmpCache.
        /// </summary>
        public List<Com_partner_shop_mobile> mobiles;
        Bitmap[] mobiles_bmp;
        Bitmap placeholder;
        ListActivity2_v2 context;

		/// <summary>
		/// Replaces the bitmap array with an empty one of the list's current size and drops the
		/// placeholder; images already set on ImageViews are not touched.
		/// </summary>
		public void clearBmpCache()
		{
			this.mobiles_bmp = new Bitmap[this.mobiles.Count];
			this.placeholder = null;
		}

        /// <summary>
        /// Must equal the number of distinct values GetItemViewType returns (0 and 1), because
        /// ListView keeps one recycle pool per type.
        /// </summary>
        public override int ViewTypeCount
        {
            get
            {
				return 2;
            }
        }

        /// <summary>
        /// Overwritten each time an image row is inflated, so they hold the size computed most
        /// recently.
        /// </summary>
        float right_width_cell_px;
        float right_height_cell_px;

        private SKDownloadScheduler downloadScheduler = new SKDownloadScheduler();
        private Dictionary<SKDownloadTask, MyViewHolder_image> dict = new Dictionary<SKDownloadTask, MyViewHolder_image>();
        private Dictionary<SKDownloadTask, int> download_dict = new Dictionary<SKDownloadTask, int>();

        /// <summary>
        /// mobiles must not be null, since its Count is read here and on every Count call.
        /// </summary>
        public ListAdapter2_v2(ListActivity2_v2 context, List<Com_partner_shop_mobile> mobiles)
        {
            this.context = context;

            this.mobiles = mobiles;
            this.mobiles_bmp = new Bitmap[mobiles.Count];
        }

        public override long GetItemId(int position)
        {
            // The row position doubles as its id.
            return position;
        }

        public override Com_partner_shop_mobile this[int position]
        {
            get { return mobiles[position]; }
        }

        public override int Count
        {
            get { return mobiles.Count; }
        }

        /// <summary>
        /// Type 0 whenever img1 is not exactly "", which includes a null img1; such a row gets the
        /// image layout but no download, since GetView checks for null first. Type 1 is only for an
        /// empty string. An out-of-range position is reported and falls back to 0.
        /// </summary>
        public override int GetItemViewType(int position)
        {
            int res = 0;
            try
            {
                if (this.mobiles[position].img1 != "")
                {
                    res = 0;
                }
                else
                {
                    res = 1;
                }
            }
            catch (Exception ex)
            {
                SKAndroidHelper.manageException(ex, this.context, true);
            }

            return res;
        }



        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            try
            {
                // The view type chosen here decides which holder class the recycled view's Tag is
                // cast to.
                int type = this.GetItemViewType(position);

                Com_partner_shop_mobile mobile = mobiles[position];
                if (type == 0)
                {
                    MyViewHolder_image item;
                    if (view == null)
                    {
                        // A new image row: inflate, collect child views into a holder, and size
                        // the image area once; recycled rows keep that size.
                        view = context.LayoutInflater.Inflate(Resource.Layout.list_adapter2_mobile_image_v2, null);
                        item = new MyViewHolder_image();

                        item.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_custom_cell_container);
                        item.custom_image_container = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_custom_image_container);
                        item.immagine = view.FindViewById<ImageView>(Resource.Id.list_adapter2_mobile_image_v2_immagine);
                        item.parteinferiore = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore);
                        item.parteinferiore1 = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore1);
                        item.parteinferiore2 = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore2);
                        item.parteinferiore3 = view.FindViewById<RelativeLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore3);
                        item.label31 = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_label31);
                        item.label32 = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_label32);
                        item.progressbar = view.FindViewById<ProgressBar>(Resource.Id.list_adapter2_mobile_image_v2_progressbar);
                        item.layoutborders = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_layoutborders);


                        view.Tag = item;

                        // The progress bar stays hidden until a download actually starts for this
                        // row.
                        item.progressbar.Visibility = ViewStates.Invisible;
                        item.immagine.SetScaleType(ImageView.ScaleType.CenterCrop);

						// Width is 0 before the list has been laid out, so the screen width is
						// used instead.
						float width_list1 = context.FindViewById<ListView>(Resource.Id.list_listscreen1).Width; //see the function resize in activity list 1;

						if (width_list1 < 0.1f)
						{
							width_list1 = SKAndroidHelper.getScreenSize(context).X;
						}

						// The padding sum is cast to int before conversion, so 7.6 + 7.6 dp
						// becomes 15 dp.
						float addition_width = AppVociSingleton.convertDpToPx((int)(AppVociSingleton.setFloatFromConfiguration("listscreen2_cellimage_textcontainer_padding_left") + AppVociSingleton.setFloatFromConfiguration("listscreen2_cellimage_textcontainer_padding_right")));

						right_width_cell_px = (width_list1 - addition_width);

						// Keeps a 640:390 aspect: a width of 1020 px gives 1020 / 640 * 390 =
						// 621.56, stored as 621 when cast.
						right_height_cell_px = right_width_cell_px / 640f * 390f;
												
						item.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);

						// A non-zero configured height replaces the ratio-based height.
						if (AppVociSingleton.setIntFromConfiguration("listscreen2_cellimage_imagecontainer_height") != 0)
						{
							item.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_cellimage_imagecontainer_height"));
						}



						// The border overlay gets the same height as the image container, with the
						// same configuration override.
						item.layoutborders.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);

						if (AppVociSingleton.setIntFromConfiguration("listscreen2_cellimage_imagecontainer_height") != 0)
						{
							item.layoutborders.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_cellimage_imagecontainer_height"));
						}

                    }
                    else
                    {
                        // A recycled row may still show a previous row's progress bar, so it is
                        // hidden again.
                        item = (MyViewHolder_image)view.Tag;
                        item.progressbar.Visibility = ViewStates.Invisible;
                    }
                    // Only a non-null, non-empty img1 triggers a download.
                    if (mobile.img1 != null && mobile.img1 != "")
                    {
                        var callback = this;

                        //CODE FOR SHOW A PROGREESS INDICATOR DURING IMAGE DOWNLOADING --- START
                        item.progressbar.Visibility = ViewStates.Visible;
                        //CODE FOR SHOW A PROGREESS INDICATOR DURING IMAGE DOWNLOADING -- END


                        //GETTING SERVICE ADDRESS

                        string uniqueName = System.Uri.EscapeUriString(mobile.img1);
                        // The escaped name serves both as the cache path key and as input to the
                        // service address.
                        string serviceAddress = AppVociSingleton.getServiceAddressForImage(AppVociSingleton.getShopImageCachePath(uniqueName), uniqueName);
                        // The grey placeholder shows until the image arrives, and this adapter is
                        // told through OnLoaded.
                        UrlImageViewHelper.SetUrlDrawable(item.immagine, serviceAddress, Resource.Drawable.place_holder_negozi_grigio, callback);
                    }

                    //SETTING DETAIL TEXT
                    item.parteinferiore1.Text = mobile.rag_soc;
                    // Always empty here, so the check below always hides this line.
                    item.parteinferiore2.Text = "";

                    item.label31.Text = mobile.indirizzo;


					// Formatted only when the distance is non-zero and the coordinates are not
					// both zero; otherwise left blank. For example 850 gives "850 m" and 3000
					// gives "3 Km", and ToString uses the current culture's decimal separator.
					string formattedDistance = "";

					if (mobile.distance != 0)
					{
						if (mobile.latitude != 0 || mobile.longitude != 0)
						{
							double distance_km = mobile.distance / 1000;

							if(distance_km < 1)
							{
								formattedDistance = Math.Round(mobile.distance, 0).ToString() + " m";
							}
							else
							{
								formattedDistance = Math.Round(distance_km, 2).ToString() + " Km";
							}

							
						}
					}

                    item.label32.Text = formattedDistance;

                    if (item.parteinferiore2.Text == "")
                    {
                        item.parteinferiore2.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        item.parteinferiore2.Visibility = ViewStates.Visible;
                    }
                    // The address/distance block is hidden when both texts are empty.
                    if (item.label31.Text == "" && item.label32.Text == "")
                    {
                        item.parteinferiore3.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        item.parteinferiore3.Visibility = ViewStates.Visible;
                    }
                }
                else if (type == 1)
                {
                    if (view == null)
                    {
                        // A new text-only row: inflate and collect its child views into a holder.
                        view = context.LayoutInflater.Inflate(Resource.Layout.list_adapter2_mobile_noimage_v2, null);
                        var item = new MyViewHolder_noimage();

                        item.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_noimage_v2_custom_cell_container);
                        item.parteinferiore = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore);
                        item.parteinferiore1 = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore1);
                        item.parteinferiore2 = view.FindViewById<RelativeLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore2);
                        item.parteinferiore3 = view.FindViewById<LinearLayout>(Resource.Id.list_adapter2_mobile_image_v2_parteinferiore3);
                        item.titolo = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_noimage_v2_titolo);
                        item.indirizzo = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_labe31);
                        item.distanza = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_image_v2_labe32);
                        item.descrizione = view.FindViewById<TextView>(Resource.Id.list_adapter2_mobile_noimage_v2_descrizione);

                        view.Tag = item;

                        // Text-only rows get a fixed configured height in list-item layout params.
                        item.custom_cell_container.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_cell_imagecontainer_height"));
                    }
                    else
                    {
                        var item = (MyViewHolder_noimage)view.Tag;
                    }

                    // The holder is read from Tag for both new and recycled views, so the code
                    // below handles both alike.
                    MyViewHolder_noimage holder = (MyViewHolder_noimage)view.Tag;

                    //Setting details - start
                    holder.titolo.Text = mobile.rag_soc;
                    holder.indirizzo.Text = mobile.indirizzo;
                    // Always empty, so the description block is always hidden.
                    holder.descrizione.Text = "";


					string formattedDistance = "";

					if (mobile.distance != 0)
					{
						if (mobile.latitude != 0 || mobile.longitude != 0)
						{
							double distance_km = mobile.distance / 1000;

							if(distance_km < 1)
							{
								formattedDistance = Math.Round(mobile.distance, 0).ToString() + " m";
							}
							else
							{
								formattedDistance = Math.Round(distance_km, 2).ToString() + " Km";
							}


						}
					}
					holder.distanza.Text = formattedDistance;

                    // Hides the address/distance block when both texts are empty.
                    if (holder.indirizzo.Text == "" && holder.distanza.Text == "")
                    {
                        holder.parteinferiore2.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.parteinferiore2.Visibility = ViewStates.Visible;
                    }
                    if (holder.descrizione.Text == "")
                    {
                        holder.parteinferiore3.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        holder.parteinferiore3.Visibility = ViewStates.Visible;
                    }
                    //Setting details - end
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and the view built so far is still returned.
                SKAndroidHelper.manageException(ex, this.context, true);
            }
            return view;
        }

        /// <summary>
        /// Holders subclass Java.Lang.Object because View.Tag accepts only Java objects.
        /// </summary>
        protected class MyViewHolder_image : Java.Lang.Object
        {
            public LinearLayout custom_cell_container { get; set; }
            public LinearLayout custom_image_container { get; set; }
            public ImageView immagine { get; set; }
            public LinearLayout parteinferiore { get; set; }
            public TextView parteinferiore1 { get; set; }
            public TextView parteinferiore2 { get; set; }
            public RelativeLayout parteinferiore3 { get; set; }
            public TextView label31 { get; set; }
            public TextView label32 { get; set; }
            public ProgressBar progressbar { get; set; }
            public FrameLayout framelayout { get; set; }
            public LinearLayout layoutborders { get; set; }
        }
        class MyViewHolder_noimage : Java.Lang.Object
        {
            public LinearLayout custom_cell_container { get; set; }
            public LinearLayout parteinferiore { get; set; }
            public LinearLayout parteinferiore1 { get; set; }
            public RelativeLayout parteinferiore2 { get; set; }
            public LinearLayout parteinferiore3 { get; set; }
            public TextView titolo { get; set; }
            public TextView indirizzo { get; set; }
            public TextView descrizione { get; set; }
            public TextView distanza { get; set; }
        }

        //DELEGATE FROM KOUSH UrlImageView

        public void OnLoaded(ImageView imageView, Bitmap loadedDrawable, string url, bool loadedFromCache)
        {
            // Climbs three parents from the ImageView to the row view whose Tag holds the holder;
            // this depends on how deeply the image sits in the image row layout.
            ProgressBar progresind = ((MyViewHolder_image)((View)imageView.Parent.Parent.Parent).Tag).progressbar;

            progresind.Visibility = ViewStates.Invisible;

            // When a detail activity is open, its image address is built the same way GetView
            // builds row addresses, and it is notified only if the completed URL matches.
            if (AppVociSingleton.Instance.detailActivity != null)
            {
                //GETTING SERVICE ADDRESS

                string uniqueName = System.Uri.EscapeUriString(AppVociSingleton.Instance.detailActivity.dettaglio.img1);
                string serviceAddress = AppVociSingleton.getServiceAddressForImage(AppVociSingleton.getShopImageCachePath(uniqueName), uniqueName);

                if (url == serviceAddress)
                {
                    AppVociSingleton.Instance.detailActivity.OnLoadedFromListView();
                }
            }

            // Runs for every completed load, matched or not.
            SKLog.debug("setting image done");
        }

    }
}
