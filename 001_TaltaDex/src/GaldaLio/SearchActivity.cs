/*
 * Shows a list of shops received through the intent and lets the user open one shop or a map of
 * them. OnCreate reads the "data" string list: item 1 resolves to the shop list through the
 * singleton's object store or, failing that, as JSON, and item 2 resolves to the subcategories. It
 * then styles the action bar and list, adds an empty header and footer, and installs a
 * SearchAdapter. The options menu shows the map button only when a shop has coordinates, and row
 * taps and the map button store the chosen data through the singleton, show the shared progress
 * HUD and start DetailActivity_v2 or MapActivity_v4, while OnResume hides the HUD again.
 * SearchAdapter builds one of two row layouts per shop depending on its img1 value and loads
 * images asynchronously, using itself as the load callback.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.Content;
using Android.Widget;
using System;
using System.Linq;
using AppVociiOS;
using System.Collections.Generic;
using Android.Views;
using Android.Support.V4.App;
using Android.Util;
using Java.Lang;
using Square.Picasso;
using TaltaDex.UI;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Koush;
using Android.Support.V7.App;
using SymeNia;
using TaltaDex;
using Android.Graphics.Drawables.Shapes;
using Android.Content.PM;

namespace GaldaLio
{
    [Activity(Label = "ListActivity2", Theme = "@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Behind)]
    [MetaData("GaldaLioAndroid", Resource = "@xml/searchable")]
    public class SearchActivity : AppVociBaseActivity, AbsListView.IOnScrollListener
    {
        SKLocalization loc = SKLocalization.Instance;
        AppVociiOS.AppVociSingleton singleton = AppVociSingleton.Instance;

        ListView ListView;
        /// <summary>
        /// Holds the shops in adapter order; list position p maps to index p - 1 because of the
        /// header view.
        /// </summary>
        List<Com_partner_shop_mobile> original_data_source;
        List<Com_partner_shop_category> subcategories;
        /// <summary>
        /// Upper bound on how many shops HandleMapButton passes to the map.
        /// </summary>
        int maxNumberOfObjectsForMap = 50;
        bool listHasCoordinates;

        /// <summary>
        /// Kept so showMapButtonIfPossible can toggle the map item; it stays null until
        /// OnCreateOptionsMenu has run.
        /// </summary>
        Android.Views.IMenu menu;

        /// <summary>
        /// Inflates the menu, tints the map icon with the configured color and then sets the map
        /// item's visibility. It returns true even after an exception, so the menu is still shown.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            try
            {
                this.MenuInflater.Inflate(Resource.Menu.listscreen2, menu);
                this.menu = menu;

                var item = menu.FindItem(Resource.Id.menu_map);
                using (var icon = Resources.GetDrawable(Resource.Drawable.ic_map_white_36dp))
                {
                    icon.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
                    item.SetIcon(icon);
                }
                showMapButtonIfPossible();
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, this);
            }
            return true;
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            // Only a SearchAdapter has a bitmap cache to drop; any other adapter is left alone.
            if (ListView.Adapter != null && ListView.Adapter is SearchAdapter)
            {
                ((SearchAdapter)ListView.Adapter).clearBmpCache();
            }
        }

        /// <summary>
        /// The Home id is the action bar's up arrow, which is handled like the back key. Unknown
        /// items, and items whose handling threw, fall through to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            try
            {
                switch (item.ItemId)
                {
                    case Android.Resource.Id.Home:
                        manageBackButtonPressed(true);
                        return true;
                    case Resource.Id.menu_map:
                        HandleMapButton();
                        return true;
                    default:
                        break;
                }
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, this);
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// The old adapter is detached before it is disposed, so the ListView never holds a
        /// disposed adapter; passing null only clears the list.
        /// </summary>
        protected void ReplaceListAdapter(BaseAdapter newAdapter)
        {
            if (ListView.Adapter != null)
            {
                var oldAdapter = ListView.Adapter;
                ListView.Adapter = null;
                oldAdapter.Dispose();
            }
            ListView.Adapter = newAdapter;
        }

        /// <summary>
        /// Routes the back key through the same path as the up arrow, so leaving by either one
        /// tears down the list.
        /// </summary>
        public override void OnBackPressed()
        {
            manageBackButtonPressed(true);
        }

        /// <summary>
        /// HandleMapButton and row taps show the shared HUD just before leaving this screen;
        /// rebinding it to this activity and hiding it here dismisses it when the user comes back.
        /// </summary>
        protected override void OnResume()
        {
            SKProgressHud.SharedInstance.ChangeContext(this);
            SKProgressHud.SharedInstance.Hide(animated: true);

            base.OnResume();
        }

        public void showMapButtonIfPossible()
        {
            //check if list items has coordinates
            listHasCoordinates = false;
            // A shop counts only when both latitude and longitude are nonzero, so a shop at (45.0,
            // 0) does not show the button; an empty list hides it.
            if (original_data_source.Count > 0)
            {
                foreach (var item in original_data_source)
                {
                    if ((item.latitude != 0) && (item.longitude != 0))
                    {
                        listHasCoordinates = true;
                        break;
                    }
                }
            }
            if (listHasCoordinates)
            {
                // Before the menu exists there is nothing to update; OnCreateOptionsMenu calls
                // this method again once it does.
                if (menu != null)
                {
                    menu.FindItem(Resource.Id.menu_map).SetVisible(true);
                }
            }
            else
            {
                if (menu != null)
                {
                    menu.FindItem(Resource.Id.menu_map).SetVisible(false);
                }
            }
        }

        /// <summary>
        /// Collects shops for the map and starts MapActivity_v4 with them. The shop list is not put
        /// in the intent directly; only the string returned by storeObject goes there.
        /// </summary>
        public void HandleMapButton()
        {
            try
            {
                SKProgressHud.SharedInstance.Show(singleton.hud_title, singleton.hud_message, true);
                var dbsingleton = DBManagerSingleton.Instance;

                List<Com_partner_shop_mobile> local_data_source = new List<Com_partner_shop_mobile>();
                int rows = 0;
                foreach (var item in original_data_source)
                {
                    // Only included shops count toward the limit, so with 50 set the map gets the
                    // first 50 shops with coordinates, however many shops without them lie in
                    // between.
                    if (rows >= maxNumberOfObjectsForMap)
                    {
                        break;
                    }
                    // Here either coordinate being nonzero is enough, so a shop at (45.0, 0) goes
                    // to the map even though it alone would leave the map button hidden.
                    if ((item.latitude != 0) || (item.longitude != 0))
                    {
                        local_data_source.Add(item);
                        rows += 1;
                    }
                }

                //prepare intent
                string vm_class = "S";
                // The extra is a two-item list: the marker "S" and the string from storeObject.
                string stored_data_source = singleton.storeObject(local_data_source);
                List<string> configuration = new List<string>();
                configuration.Add(vm_class);
                configuration.Add(stored_data_source);

                Intent intent = new Intent(this, typeof(MapActivity_v4));
                intent.PutStringArrayListExtra("data", configuration);
                StartActivity(intent);
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, this);
            }
        }

        private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs args)
        {
            try
            {
                // The ListView has a header view added in OnCreate, so the adapter position is one
                // less than the list position; position 1 maps to original_data_source[0]. A tap
                // on the header gives -1 and a tap on the footer gives Count, both of which throw;
                // the catch hides the HUD again and calls manageException.
                int position = args.Position - 1;

                SKProgressHud.SharedInstance.Show(singleton.hud_title, singleton.hud_message, true);

                // The selected shop reaches DetailActivity_v2 only as the string from storeObject.
                Com_partner_shop_mobile content = original_data_source[position];
                string stored_data_source = singleton.storeObject(content);
                Intent intent = new Intent(this, typeof(DetailActivity_v2));
                intent.PutExtra("data", stored_data_source);
                StartActivity(intent);
            }
            catch (System.Exception e)
            {
                SKProgressHud.SharedInstance.Hide(true);
                SKAndroidHelper.manageException(e, this);
            }
        }

        /// <summary>
        /// The slide override comes after base.OnBackPressed, the call that leaves this screen, so
        /// it applies to the closing transition. With dispose set, the scroll listener and adapter
        /// are detached and then a garbage collection is forced.
        /// </summary>
        public void manageBackButtonPressed(bool dispose)
        {
            base.OnBackPressed();
            if (AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
            {
                this.OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
            }
            if (dispose)
            {
                ListView.SetOnScrollListener(null);
                ReplaceListAdapter(null);
                System.GC.Collect();
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);
                // isCreateInterrupted comes from the base activity; when it is set, none of this
                // screen's setup runs.
                if (isCreateInterrupted)
                {
                    return;
                }

                if (AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
                {
                    this.OverridePendingTransition(Resource.Animation.slide_to_left, Resource.Animation.slide_out_left);
                }

                SetContentView(Resource.Layout.ListSearch);
                ListView = FindViewById<ListView>(Resource.Id.ListView);
                this.ListView.SetOnScrollListener(this);

                //GET DATA
                var stored_data = Intent.GetStringArrayListExtra("data");
                // Item 1 is first looked up in the singleton's object store, and only when that
                // gives null is it parsed as a JSON shop list. Item 0 is not read here, and the
                // subcategories in item 2 have no JSON fallback.
                original_data_source = (List<Com_partner_shop_mobile>)AppVociSingleton.Instance.getStoredObject(stored_data[1]);
                if (original_data_source == null)
                {
                    original_data_source = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Com_partner_shop_mobile>>(stored_data[1]);
                }
                subcategories = ((List<Com_partner_shop_category>)AppVociSingleton.Instance.getStoredObject(stored_data[2]));
                string back_button_title = loc.localizedString("search_title");
                LinearLayout header = this.FindViewById<LinearLayout>(Resource.Id.header);

                var sa = this.SupportActionBar;
                var productsListView = FindViewById<ListView>(Resource.Id.ListView);

                // Every state maps to a transparent drawable, so rows show no pressed or focused
                // highlight.
                StateListDrawable states = new StateListDrawable();
                states.AddState(new int[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
                states.AddState(new int[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
                states.AddState(new int[] { }, new ColorDrawable(Color.Transparent));
                ListView.Selector = states;
                
                productsListView.Divider = new Android.Graphics.Drawables.ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_listview_divider_color"));

                using (var actionBarBackground = new GradientDrawable())
                {
                    actionBarBackground.SetColor((int)AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_background"));
                    sa.SetBackgroundDrawable(actionBarBackground);
                }

                using (var backIcon = this.Resources.GetDrawable(Resource.Drawable.ic_arrow_back_white_36dp))
                {
                    backIcon.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
                    sa.SetHomeAsUpIndicator(backIcon);
                }

                this.SupportActionBar.Title = back_button_title;
            
                // The span covers the whole title to apply the configured text color. It is built
                // after Title is set because it copies sa.Title.
                var titleText = new SpannableString(sa.Title);
                titleText.SetSpan(new ForegroundColorSpan(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_text_color")), 0, titleText.Length(), SpanTypes.InclusiveInclusive);
                sa.TitleFormatted = titleText;

                productsListView.DividerHeight = AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_listview_divider");
                ListView.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_shadows");
                productsListView.VerticalScrollBarEnabled = false;

                // Adds an empty spacer as tall as the configured actionbar_height_for_scrolling
                // value, which adds one to every shop's list position; ListView_ItemClick undoes
                // that offset. Header and footer are added before the adapter is set, which
                // Android versions before 4.4 require.
                View view = new View(this);
                view.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("actionbar_height_for_scrolling"));
                productsListView.AddHeaderView(view);

                //BASSO aggiungo un footer vuoto per evitare che aprendo la sliding panel o col long tap appaia la lista sotto
                //poichè la sliding panel si trova sotto la listview
                View footerView = new View(this);
                productsListView.AddFooterView(footerView);


                if (AppVociiOS.AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_backbutton"))
                {
                    sa.SetDisplayHomeAsUpEnabled(true);
                }

                // The adapter keeps the same list reference as original_data_source, so activity
                // and adapter indexes agree.
                ReplaceListAdapter(new SearchAdapter(this, original_data_source, subcategories));
                ListView.ItemClick += new System.EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, this);
            }
        }

        /// <summary>
        /// Required by AbsListView.IOnScrollListener, which OnCreate registers this activity as;
        /// scrolling triggers nothing.
        /// </summary>
        public void OnScroll(AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
        {
        }

        public void OnScrollStateChanged(AbsListView view, ScrollState scrollState)
        {
        }
    }

    /// <summary>
    /// Binds each shop to one of two recycled row layouts: type 0 has an image area sized from the
    /// list width, and type 1 is text-only with a configured height. Both layouts show the name,
    /// the address, the formatted distance and the subcategory title looked up by id_subgruppo.
    /// </summary>
    public class SearchAdapter : BaseAdapter<TaltaDex.Com_partner_shop_mobile>, Koush.IUrlImageViewCallback
    {
        public List<Com_partner_shop_mobile> mobiles;
        public List<Com_partner_shop_category> subcategories;
        /// <summary>
        /// Holds one slot per shop and is sized at construction; clearBmpCache swaps in a fresh
        /// empty array of the same length.
        /// </summary>
        Bitmap[] mobiles_bmp = null;
        Bitmap placeholder = null;
        SearchActivity context;
        /// <summary>
        /// Recomputed each time an image row is inflated, so it keeps the value from the last one.
        /// </summary>
        float right_width_cell_px;
        float right_height_cell_px;

        SKDownloadScheduler downloadScheduler = new SKDownloadScheduler();
        Dictionary<SKDownloadTask, MyViewHolder_image> dict = new Dictionary<SKDownloadTask, MyViewHolder_image>();
        Dictionary<SKDownloadTask, int> download_dict = new Dictionary<SKDownloadTask, int>();

        /// <summary>
        /// Called from the activity's OnLowMemory; replacing the array and nulling the placeholder
        /// leaves their old bitmaps unreferenced by the adapter.
        /// </summary>
        public void clearBmpCache()
        {
            mobiles_bmp = new Bitmap[mobiles.Count];
            placeholder = null;
        }

        public SearchAdapter(SearchActivity context, List<Com_partner_shop_mobile> mobiles, List<Com_partner_shop_category> subcategories)
        {
            this.context = context;
            this.mobiles = mobiles;
            this.subcategories = subcategories;
            this.mobiles_bmp = new Bitmap[mobiles.Count];
        }

        /// <summary>
        /// Row ids are positions, so they are not stable across data changes.
        /// </summary>
        public override long GetItemId(int position)
        {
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
        /// Must match the values GetItemViewType returns, 0 and 1, so ListView only hands GetView a
        /// convertView inflated for the same type and the Tag casts hold.
        /// </summary>
        public override int ViewTypeCount
        {
            get { return 2; }
        }

        //la definizione del tipo è importante poichè il layout è diverso se non hanno immagine
        public override int GetItemViewType(int position)
        {
            // An empty img1 gives type 1, and any other value gives type 0, including null because
            // null != "" is true; a null img1 therefore gets the image layout without an image
            // load. If the lookup throws, for example on an out-of-range position, the error is
            // reported and 0 is returned.
            int return_value = 0;
            try
            {
                if (mobiles[position].img1 != "")
                {
                    return_value = 0;
                }
                else
                {
                    return_value = 1;
                }
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, context);
            }
            return return_value;
        }

        /// <summary>
        /// Builds or reuses the row for position. Every step sits in one try, so on an exception
        /// the error is reported and whatever view exists at that point is returned.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            try
            {
                int currentType = GetItemViewType(position);
                Com_partner_shop_mobile currentShop = mobiles[position];

                if (currentType == 0)
                {
                    MyViewHolder_image myHolder;
                    if (view == null) // otherwise create a new one (cool, uh?)
                    {
                        view = context.LayoutInflater.Inflate(Resource.Layout.ListSearchCell, null);
                        myHolder = new SearchAdapter.MyViewHolder_image();

                        myHolder.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.custom_cell_container);
                        myHolder.custom_image_container = view.FindViewById<LinearLayout>(Resource.Id.custom_image_container);
                        myHolder.immagine = view.FindViewById<ImageView>(Resource.Id.immagine);
                        myHolder.parteinferiore = view.FindViewById<LinearLayout>(Resource.Id.parteinferiore);
                        myHolder.parteinferiore1 = view.FindViewById<TextView>(Resource.Id.parteinferiore1);
                        myHolder.parteinferiore2 = view.FindViewById<TextView>(Resource.Id.parteinferiore2);
                        myHolder.parteinferiore3 = view.FindViewById<RelativeLayout>(Resource.Id.parteinferiore3);
                        myHolder.label31 = view.FindViewById<TextView>(Resource.Id.label31);
                        myHolder.label32 = view.FindViewById<TextView>(Resource.Id.label32);
                        myHolder.progressbar = view.FindViewById<ProgressBar>(Resource.Id.progressbar);
                        myHolder.layoutborders = view.FindViewById<LinearLayout>(Resource.Id.borders);
                        myHolder.sub_category_text = view.FindViewById<TextView>(Resource.Id.sub_category_text);

                        view.Tag = myHolder;

                        // The spinner starts hidden and is made visible only while an image URL is
                        // being loaded.
                        myHolder.progressbar.Visibility = ViewStates.Invisible;
                        myHolder.immagine.SetScaleType(ImageView.ScaleType.CenterCrop);

                        //calcolo la dimensione della x dell'immagine in modo che sia uguale a quella dei listview
                        float container_px = context.FindViewById<ListView>(Resource.Id.ListView).Width;
                        // Before layout the ListView's width can still be 0, so the screen width
                        // is used instead. Example: a 1080 px list with paddings that convert to
                        // 96 px gives a width of 984 and a height of 984 / 640 * 390 = 599.6,
                        // stored as 599.
                        if (container_px < 0.1f)
                        {
                            container_px = SKAndroidHelper.getScreenSize(context).X;
                        }
                        float paddingleftright = AppVociSingleton.convertDpToPx((int)(AppVociSingleton.setFloatFromConfiguration("listscreen2_cellimage_textcontainer_padding_left") + AppVociSingleton.setFloatFromConfiguration("listscreen2_cellimage_textcontainer_padding_right")));
                        right_width_cell_px = container_px - paddingleftright;
                        // Keeps a 640:390 width-to-height ratio for the image area.
                        right_height_cell_px = (right_width_cell_px / 640f) * 390f;
                        myHolder.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);
                        // A nonzero configured height replaces the computed one. The same rule is
                        // applied to the borders layout below, so both stay the same height.
                        if (AppVociSingleton.setIntFromConfiguration("listscreen2_cellimage_imagecontainer_height") != 0)
                        {
                            myHolder.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_cellimage_imagecontainer_height"));
                        }

                        myHolder.layoutborders.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);
                        if (AppVociSingleton.setIntFromConfiguration("listscreen2_cellimage_imagecontainer_height") != 0)
                        {
                            myHolder.layoutborders.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_cellimage_imagecontainer_height"));
                        }
                    }
                    else
                    {
                        myHolder = (MyViewHolder_image)view.Tag;
                        // A recycled row may still show the previous shop's spinner, so it is
                        // reset before a new load can show it.
                        myHolder.progressbar.Visibility = ViewStates.Invisible;
                    }

                    if ((currentShop.img1 != null) && (currentShop.img1 != ""))
                    {
                        // The adapter passes itself as the callback so OnLoaded can hide this
                        // row's spinner. The singleton turns the escaped img1 into the final URL,
                        // and the placeholder drawable shows until the image arrives.
                        IUrlImageViewCallback _this = this;
                        myHolder.progressbar.Visibility = ViewStates.Visible;
                        var url_adeguato = System.Uri.EscapeUriString(currentShop.img1);
                        string url = AppVociSingleton.getServiceAddressForImage(AppVociSingleton.getShopImageCachePath(url_adeguato), url_adeguato);
                        Koush.UrlImageViewHelper.SetUrlDrawable(myHolder.immagine, url, Resource.Drawable.placeholder_aria_128, _this);
                    }

                    //in teoria dovrebbe essere già un nome, piuttosto che un elenco di nomi delle categorie
                    myHolder.parteinferiore1.Text = currentShop.rag_soc;
                    // This text is always empty, so parteinferiore2 is always hidden below.
                    myHolder.parteinferiore2.Text = "";
                    myHolder.label31.Text = currentShop.indirizzo;
                    string formated_distance = "";
                    // Distance is shown only when it is nonzero and the shop has a nonzero
                    // coordinate. Values under 1000 read as whole metres and larger ones as
                    // kilometres with two decimals: 850 gives "850 m", and 2345.6 gives 2.3456,
                    // shown as "2.35 Km". ToString uses the current culture's decimal separator.
                    if (currentShop.distance != 0)
                    {
                        if ((currentShop.latitude != 0) || (currentShop.longitude != 0))
                        {
                            double distanceKm = currentShop.distance / 1000f;
                            if (distanceKm < 1)
                            {
                                formated_distance = System.Math.Round(currentShop.distance, 0).ToString() + " m";
                            }
                            else
                            {
                                formated_distance = System.Math.Round(distanceKm, 2).ToString() + " Km";
                            }
                        }
                    }
                    myHolder.label32.Text = formated_distance;
                    // A shop whose id_subgruppo matches no subcategory gets an empty label.
                    myHolder.sub_category_text.Text = subcategories.FirstOrDefault(s => s.id == currentShop.id_subgruppo)?.title ?? "";

                    //se il sottotitolo è vuoto, nascondo il container della label
                    if (myHolder.parteinferiore2.Text == "")
                    {
                        myHolder.parteinferiore2.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        myHolder.parteinferiore2.Visibility = ViewStates.Visible;
                    }

                    //se tutte le label della parte inferiore sono vuote, nascondo il container della parte inferiore
                    if ((myHolder.label31.Text == "") && (myHolder.label32.Text == ""))
                    {
                        myHolder.parteinferiore3.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        myHolder.parteinferiore3.Visibility = ViewStates.Visible;
                    }
                }
                else if (currentType == 1)
                {
                    MyViewHolder_noimage myHolder;
                    if (view == null) // otherwise create a new one (cool, uh?)
                    {
                        view = context.LayoutInflater.Inflate(Resource.Layout.ListSearchCell_noimage, null);
                        myHolder = new SearchAdapter.MyViewHolder_noimage();

                        myHolder.custom_cell_container = view.FindViewById<LinearLayout>(Resource.Id.custom_cell_container);
                        myHolder.parteinferiore = view.FindViewById<LinearLayout>(Resource.Id.parteinferiore);
                        myHolder.parteinferiore1 = view.FindViewById<LinearLayout>(Resource.Id.parteinferiore1);
                        myHolder.parteinferiore2 = view.FindViewById<RelativeLayout>(Resource.Id.parteinferiore2);
                        myHolder.parteinferiore3 = view.FindViewById<LinearLayout>(Resource.Id.parteinferiore3);
                        myHolder.titolo = view.FindViewById<TextView>(Resource.Id.titolo);
                        myHolder.indirizzo = view.FindViewById<TextView>(Resource.Id.indirizzo);
                        myHolder.distanza = view.FindViewById<TextView>(Resource.Id.distanza);
                        myHolder.descrizione = view.FindViewById<TextView>(Resource.Id.descrizione);
                        myHolder.sub_category_text = view.FindViewById<TextView>(Resource.Id.sub_category_text);

                        view.Tag = myHolder;

                        myHolder.custom_cell_container.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("listsearch_cell_height"));
                    }
                    else
                    {
                        myHolder = (MyViewHolder_noimage)view.Tag;
                    }

                    myHolder.titolo.Text = currentShop.rag_soc;
                    myHolder.indirizzo.Text = currentShop.indirizzo;
                    // This text is always empty, so parteinferiore3 is always hidden below.
                    myHolder.descrizione.Text = "";
                    string formated_distance = "";
                    if (currentShop.distance != 0)
                    {
                        if ((currentShop.latitude != 0) || (currentShop.longitude != 0))
                        {
                            double distanceKm = currentShop.distance / 1000f;
                            if (distanceKm < 1)
                            {
                                formated_distance = System.Math.Round(currentShop.distance, 0).ToString() + " m";
                            }
                            else
                            {
                                formated_distance = System.Math.Round(distanceKm, 2).ToString() + " Km";
                            }
                        }
                    }
                    myHolder.distanza.Text = formated_distance;
                    myHolder.sub_category_text.Text = subcategories.FirstOrDefault(s => s.id == currentShop.id_subgruppo)?.title ?? "";

                    //se tutti i campi in alto della search sono vuoti, nascondo il container dei dati
                    if ((myHolder.indirizzo.Text == "") && (myHolder.distanza.Text == ""))
                    {
                        myHolder.parteinferiore2.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        myHolder.parteinferiore2.Visibility = ViewStates.Visible;
                    }

                    //se la descrizione in alto della search è vuota, nascondo il container della stessa
                    if (myHolder.descrizione.Text == "")
                    {
                        myHolder.parteinferiore3.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        myHolder.parteinferiore3.Visibility = ViewStates.Visible;
                    }
                }
            }
            catch (System.Exception e)
            {
                SKAndroidHelper.manageException(e, context);
            }
            return view;
        }

        /// <summary>
        /// UrlImageViewHelper calls this when an image has loaded. The row's holder is found by
        /// going three parents up from the ImageView to the row root that carries the Tag, so
        /// changing the nesting in ListSearchCell breaks this cast. Only image rows pass this
        /// adapter as the callback, so the Tag is a MyViewHolder_image.
        /// </summary>
        public void OnLoaded(ImageView imageView, Bitmap loadedDrawable, string url, bool loadedFromCache)
        {
            ((MyViewHolder_image)(imageView.Parent.Parent.Parent as View).Tag).progressbar.Visibility = ViewStates.Invisible;
            SKLog.debug("setting image done");
        }

        /// <summary>
        /// Caches a row's view lookups in View.Tag, and derives from Java.Lang.Object because Tag
        /// holds a Java object.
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
            public TextView sub_category_text { get; set; }
        }

        /// <summary>
        /// Plays the same role for the text-only layout, whose ids resolve to different view types
        /// than in the image layout.
        /// </summary>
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
            public TextView sub_category_text { get; set; }
        }
    }
}
