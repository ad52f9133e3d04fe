/*
 * Supplies the rows of the credits list. The three drawable id lists are flattened into
 * realListImages, with a -1 marker before each list, so every section follows a title row.
 * GetItemViewType compares a position with the title positions held on the owning CreditsActivity
 * to choose a title cell, filled with a localized string, or an image cell showing the drawable.
 * Positions in realListImages are the same numbers the activity's click handler switches on once
 * its header row is subtracted.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using Android.App;
using Android.Content.Res;
using Android.Text;
using AppVociiOS;
using TaltaDex;
using SymeNia;

namespace GaldaLio
{
    public class CreditsAdapter : BaseAdapter<int>
    {
        /// <summary>
        /// This is typed as CreditsActivity because the adapter needs its title position fields as
        /// well as its LayoutInflater and Resources.
        /// </summary>
        CreditsActivity context;
        public List<int> listImages1;
        public List<int> listImages2;
        public List<int> listImages3;
        /// <summary>
        /// This list is filled once by initDataSources. With list sizes 1, 3 and 1 it reads [-1, a,
        /// -1, b, c, d, -1, e], giving eight rows.
        /// </summary>
        public List<int> realListImages = new List<int>();
        private SKLocalization loc = SKLocalization.Instance;


        public CreditsAdapter(CreditsActivity context, List<int> listImages1, List<int> listImages2, List<int> listImages3)
        {
            this.context = context;
            this.listImages1 = listImages1;
            this.listImages2 = listImages2;
            this.listImages3 = listImages3;
            // This call must come after the three lists are assigned, since it copies them.
            initDataSources();
        }

        public override long GetItemId(int position)
        {
            // The row id is just the position.
            return position;
        }

        public override int this[int position]
        {
            // Returns the drawable id of the row, or -1 for a title row.
            get { return realListImages[position]; }
        }

        /// <summary>
        /// The count includes the three title markers.
        /// </summary>
        public override int Count
        {
            get { return realListImages.Count; }
        }

        /// <summary>
        /// restituisce il tipo di view a seconda della posizione
        /// </summary>
        /// <returns>The item type.</returns>
        /// <param name="position">Position.</param>
        public override int GetItemViewType(int position)
        {
            int tipoView = 0; // 0 = titolo, 1 = immagine
            try
            {
                // The type depends only on position, not on the -1 markers. The two agree only
                // while the activity's title positions match where initDataSources puts the
                // markers.
                if ((position == context.positionOfFirstTitle) || (position == context.positionOfSecondTitle) || (position == context.positionOfThirdTitle))
                {
                    tipoView = 0;
                }
                else
                {
                    tipoView = 1;
                }


            }
            catch (Exception ex)
            {
                // If the comparison throws, the initial value 0 (title) is returned.
                SKAndroidHelper.manageException(ex, context);
            }
            return tipoView;
        }


        /// <summary>
        /// Initiate data source.
        /// </summary>
        public void initDataSources()
        {
            // Each -1 reserves a title row before the list added after it.
            realListImages.Add(-1);
            realListImages.AddRange(listImages1);
            realListImages.Add(-1);
            realListImages.AddRange(listImages2);
            realListImages.Add(-1);
            realListImages.AddRange(listImages3);

        }

        /// <summary>
        /// Get a view for the item in the chosen position.
        /// </summary>
        /// <param name="position">Posizione.</param>
        /// <param name="convertView">View.</param>
        /// <param name="parent">Parent.</param>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = null;

            try
            {
                MyViewHolder_credits_title holder_credits_title;

                MyViewHolder_credits_image holder_credits_image;

                // The type decides which layout is inflated and which holder is used.
                int type = GetItemViewType(position);

                //se type=0 allora sono title, quindi mi creo le view adatte ai title, altrimenti sono item speciali
                if (type == 0)
                {
                    if (view == null)
                    { 
                        // A new cell is inflated and its holder is stored in Tag.
                        view = context.LayoutInflater.Inflate(Resource.Layout.InformationScreenTextViewCell, null);
                        holder_credits_title = new MyViewHolder_credits_title();
                        holder_credits_title.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.custom_container);
                        holder_credits_title.titolo = view.FindViewById<TextView>(Resource.Id.testoTextView);
                        view.Tag = holder_credits_title;

                        holder_credits_title.custom_cell_container.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_cell_parteinferiore1_background"));
                        holder_credits_title.titolo.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"));


                        // Titles are kept to one line.
                        holder_credits_title.titolo.SetSingleLine(true);

                        // The cell height comes from configuration, converted from dp to pixels.
                        holder_credits_title.custom_cell_container.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("celltitle_container_height"));

                    }
                    else
                    {
                        holder_credits_title = (MyViewHolder_credits_title)view.Tag;
                    }

                    // imposta contenuti custom per title specifico
                    if (position == context.positionOfFirstTitle)
                    {
                        holder_credits_title.titolo.Text = loc.localizedString("credits_title_1");


                    }
                    else if (position == context.positionOfSecondTitle)
                    {
                        holder_credits_title.titolo.Text = loc.localizedString("credits_title_2");
                    }
                    else if (position == context.positionOfThirdTitle)
                    {
                        holder_credits_title.titolo.Text = loc.localizedString("credits_title_3");
                    }



                }
                else if (type == 1)
                {
                    if (view == null)
                    { 
                        view = context.LayoutInflater.Inflate(Resource.Layout.InformationScreenImageViewCell, null);

                        holder_credits_image = new MyViewHolder_credits_image();
                        holder_credits_image.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.custom_container);
                        holder_credits_image.custom_image_container = view.FindViewById<LinearLayout>(Resource.Id.custom_image_container);
                        holder_credits_image.immagine = view.FindViewById<ImageView>(Resource.Id.imageView);

                        view.Tag = holder_credits_image;

                    }
                    else
                    {
                        holder_credits_image = (MyViewHolder_credits_image)view.Tag;
                    }

                    // Only a real drawable id is loaded; -1 leaves the image view empty.
                    if (realListImages[position] != -1)
                    {
                        using (var immagine_icona = context.Resources.GetDrawable(realListImages[position]))
                        {
                            holder_credits_image.immagine.SetImageDrawable(immagine_icona);

                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors go to manageException, and whatever view was built so far is returned.
                SKAndroidHelper.manageException(ex, context);
            }

            return view;
        }

        /// <summary>
        /// Class that fill a cell with title custom.
        /// </summary>
        private class MyViewHolder_credits_title : Java.Lang.Object
        {
            /// <summary>
            /// The holder classes derive from Java.Lang.Object so they can be stored in View.Tag,
            /// which takes a Java object.
            /// </summary>
            public LinearLayout custom_cell_container { get; set; }
            public TextView titolo { get; set; }
        }

        /// <summary>
        /// Class that fill a cell with image custom.
        /// </summary>
        protected class MyViewHolder_credits_image : Java.Lang.Object
        {
            public LinearLayout custom_cell_container { get; set; }
            public LinearLayout custom_image_container { get; set; }
            public ImageView immagine { get; set; }
        }
    }
}
