/*
 * Shows a list of partner shops handed over by the previous screen, styled from configuration
 * values, with a search box in the action bar and a map button. OnCreate reads a title and a shop
 * list from the intent, then ResetDataSource binds the full list to the ListView. Submitting a
 * query swaps in a filtered list. Collapsing the search box, including when a search finds nothing
 * or a row is tapped while it has focus, restores the full list. The list currently shown is what
 * a row tap sends to the detail screen and what the map button sends, capped at fifty, to the map
 * screen. Every data-source change re-runs showMapButtonIfPossible so the map item tracks the list
 * on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.OS;

using Java.Interop;

using Refractored.PagerSlidingTabStrip;

using Newtonsoft.Json;

using TaltaDex;
using TaltaDex.UI;
using AppVociiOS;
using Android.Graphics.Drawables;
using SymeNia;


namespace GaldaLio
{
	[Activity(Label = "ListActivity2", Theme="@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	[MetaData("GaldaLioAndroid", Resource = "@xml/searchable")]
	public class ListActivity2_v2 : AppVociBaseActivity, 
	Android.Support.V7.Widget.SearchView.IOnQueryTextListener,
	View.IOnFocusChangeListener,
	Android.Support.V4.View.MenuItemCompat.IOnActionExpandListener,
	Android.Widget.AbsListView.IOnScrollListener
	{

		private ListView listView;
		private Android.Support.V7.Widget.SearchView searchView;
		/// <summary>
		/// Holds the shops exactly as decoded from the intent; original_data_source points to the
		/// same list object.
		/// </summary>
		private List<Com_partner_shop_mobile> unordered_original_data_source;
		/// <summary>
		/// The full, unfiltered list that searches run against and that ResetDataSource restores.
		/// </summary>
		private List<Com_partner_shop_mobile> original_data_source;
		/// <summary>
		/// The list currently bound to the adapter, either the full list or the last search result;
		/// row clicks and the map button index into it.
		/// </summary>
		private List<Com_partner_shop_mobile> active_data_source;
		private bool listHasCoordinates;
		private Android.Views.IMenu menu;
		private IMenuItem searchview_item;
		private IMenuItem showMap_item;
		private SKLocalization loc = SKLocalization.Instance;
		private AppVociSingleton singleton = AppVociSingleton.Instance;
		/// <summary>
		/// Upper bound on how many shops HandleMapButton passes to the map screen; the first shops
		/// in list order win, so with 80 eligible shops only the first 50 go.
		/// </summary>
		private int maxNumberOfObjectsForMap = 50;

		/// <summary>
		/// Wires this activity as query, expand/collapse and focus listener of the SearchView,
		/// recolours its parts and the menu icons from configuration, then calls
		/// showMapButtonIfPossible. That call is needed because the one made from OnCreate ran
		/// while menu was still null and could not change the map item.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			try
			{
				this.MenuInflater.Inflate(Resource.Layout.menu_list2, menu);
					
				this.menu = menu;
					
				this.searchview_item = menu.FindItem(Resource.Id.action_search);
				this.showMap_item = menu.FindItem(Resource.Id.action_gotomap);
					
				// Getting reference to SearchView from Action bar item
				searchView = Android.Support.V4.View.MenuItemCompat.GetActionView(this.searchview_item).JavaCast<Android.Support.V7.Widget.SearchView>();
					
				this.searchView.SetOnQueryTextListener(this);
				Android.Support.V4.View.MenuItemCompat.SetOnActionExpandListener(this.searchview_item, this);
				this.searchView.SetOnQueryTextFocusChangeListener(this);
					
				// These ids belong to the SearchView's internal layout; a missing view throws here
				// and is routed to manageException together with any other failure in this method.
				View autoCompleteView = this.searchView.FindViewById(Resource.Id.search_plate);
				TextView autoCompleteTextView = (TextView) autoCompleteView.FindViewById(Resource.Id.search_src_text);
				ImageView arrowImageView = (ImageView) this.searchView.FindViewById(Android.Resource.Id.Icon);
				ImageView cancelImageView = (ImageView) this.searchView.FindViewById(Resource.Id.search_close_btn);
				View linearLayout = this.searchView.FindViewById(Resource.Id.search_edit_frame);
					
				autoCompleteTextView.SetTextColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_searchbar_textcolor"));
				autoCompleteTextView.SetHintTextColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_searchbar_hintcolor"));
				cancelImageView.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_searchbar_cancelbutton_color"));
				linearLayout.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_searchbar_editframe_background"));
					
				using (Drawable drawable = this.Resources.GetDrawable(Resource.Drawable.magnifying_glass))
				{
					drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_searchbar_textcolor"), PorterDuff.Mode.SrcIn);
					autoCompleteView.SetBackgroundDrawable(drawable);
				}
				using (Drawable menuMapDrawble = this.Resources.GetDrawable(Resource.Drawable.map))
				{
					menuMapDrawble.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
					this.showMap_item.SetIcon(menuMapDrawble);
				}
				using (Drawable menuDrawable = this.Resources.GetDrawable(Resource.Drawable.magnifying_glass2))
				{
					menuDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_searchbutton_color"), PorterDuff.Mode.SrcAtop);
					this.searchview_item.SetIcon(menuDrawable);
				}
					
				autoCompleteTextView.Hint = loc.localizedString("searchtext_hint_list2");
				autoCompleteTextView.TextSize = AppVociSingleton.setIntFromConfiguration("listscreen2_searchbar_textsize");
					
				this.showMapButtonIfPossible();
			}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
			return true;
		}

		public override void OnLowMemory()
		{
			base.OnLowMemory();
			
			// Only the list's own adapter type keeps a bitmap cache, so other adapters are left
			// alone.
			if(this.listView.Adapter != null && this.listView.Adapter is ListAdapter2_v2){
				((ListAdapter2_v2)this.listView.Adapter).clearBmpCache();
			}
		}


		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			try
			{
			switch (item.ItemId)
			{
				case (Android.Resource.Id.Home):
					
					// The Up arrow behaves like the hardware back button, including the listener
					// and adapter teardown.
					this.manageBackButtonPressed(true);
					
					return true;
				case (Resource.Id.action_gotomap):
					
					HandleMapButton();

					return true;
			}}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}

			return base.OnOptionsItemSelected(item);
		}

		/// <summary>
		/// The old adapter is detached from the ListView before it is disposed, so the list never
		/// holds a disposed adapter. Passing null simply clears the list, as
		/// manageBackButtonPressed does.
		/// </summary>
		protected void ReplaceListAdapter(BaseAdapter newAdapter)
		{
			// dispose of the old adapter
			if (this.listView.Adapter != null)
			{
				IListAdapter old = this.listView.Adapter;
				this.listView.Adapter = null;
				old.Dispose();
			}
			// set the new adapter
			this.listView.Adapter = newAdapter;
		}


		/// <summary>
		/// Points the active list back at the full list and rebuilds the adapter rather than
		/// reusing it. It is called from OnCreate and from every search collapse.
		/// </summary>
		protected void ResetDataSource()
		{


			try
			{
			this.active_data_source = this.original_data_source;
				
			this.ReplaceListAdapter(new ListAdapter2_v2(this, this.active_data_source));
			this.listView.RefreshDrawableState();
				
			this.showMapButtonIfPossible();
			}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
		}


		#region Search Delegate

		/// <summary>
		/// Filters on submit only, because OnQueryTextChange does nothing. Matching is a
		/// case-insensitive substring test on rag_soc or sarch_key. For example, the query "Roma"
		/// becomes "roma" and matches a shop whose rag_soc is "Bar Roma". The filter always starts
		/// from the full list, so successive searches do not narrow each other.
		/// </summary>
		public bool OnQueryTextSubmit(String query)
		{

			try
			{
			this.singleton.logger.logUserOperation(SKStoreLocatorLogOperation.Search, query);
				
			List<Com_partner_shop_mobile> temp_list1 = this.original_data_source;
			List<Com_partner_shop_mobile> temp_list2 = new List<Com_partner_shop_mobile>();
			string lowered_query = query.ToLower();
				
			foreach(Com_partner_shop_mobile obj in temp_list1){
				if(obj.rag_soc.ToLower().Contains(lowered_query) || obj.sarch_key.ToLower().Contains(lowered_query)){
					temp_list2.Add(obj);
				}
			}
				
			// An empty result is never bound. The action view is collapsed instead, which fires
			// OnMenuItemActionCollapse and resets to the full list before the no-result toast
			// appears.
			if(temp_list2.Count > 0){
				this.active_data_source = temp_list2;
					
				this.showMapButtonIfPossible();
					
				this.ReplaceListAdapter(new ListAdapter2_v2(this, this.active_data_source));
				this.listView.RefreshDrawableState();
					
				// Dropping focus matters for row clicks: while the SearchView has focus, a tap
				// only collapses the search instead of opening a shop.
				this.searchView.ClearFocus();	
			}else{
				this.searchview_item.CollapseActionView();
				Android.Widget.Toast.MakeText(this, loc.localizedString("toast_search_noresult"), ToastLength.Short).Show();
			}}
			catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
			
			// Returning false tells the SearchView the submit was not fully handled, so its
			// default submit handling still runs.
			return false;
		}

		public bool OnQueryTextChange(String newText)
		{
			return false;
		}

		#endregion

		#region SearchView Focus Change Delegate

		public void OnFocusChange(View v, bool hasFocus)
		{

		}

		#endregion

		#region Searchview Expand Delegate

		/// <summary>
		/// Fires for every collapse, whether from the user, an empty search or a row tap during
		/// search. It restores the full list and switches the Up arrow to its collapsed-state
		/// colour.
		/// </summary>
		public bool OnMenuItemActionCollapse(IMenuItem item)
		{
			try
			{
			ResetDataSource();
				
			using (Drawable drawable = this.Resources.GetDrawable(Resource.Drawable.arrow_back))
			{
				drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
				this.SupportActionBar.SetHomeAsUpIndicator(drawable);
			}}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}

			return true;
		}

		/// <summary>
		/// Only recolours the Up arrow; the list is left as it is until a query is submitted.
		/// </summary>
		public bool OnMenuItemActionExpand(IMenuItem item)
		{
			try
			{
			using (Drawable drawable = this.Resources.GetDrawable(Resource.Drawable.arrow_back))
			{
				drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchexpanded_color"), PorterDuff.Mode.SrcAtop);
				this.SupportActionBar.SetHomeAsUpIndicator(drawable);
			}
			}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
			return true;
		}

		#endregion

		public override void OnBackPressed()
		{
			this.manageBackButtonPressed(true);
		}

		/// <summary>
		/// The progress HUD is shown just before the detail and map screens are started. Returning
		/// here hides it, after first binding it to this activity as its current context.
		/// </summary>
		protected override void OnResume()
		{
			SKProgressHud.SharedInstance.ChangeContext(this);
			SKProgressHud.SharedInstance.Hide(true);

			base.OnResume();
		}


        /// <summary>
        /// The map item becomes visible only if at least one shop in the active list has both
        /// latitude and longitude non-zero. A shop at latitude 45 and longitude 0 does not count.
        /// With menu still null, before the options menu exists, only the flag is updated.
        /// </summary>
        public void showMapButtonIfPossible()
        {
            listHasCoordinates = false;

            if (active_data_source.Count > 0)
            {
                foreach (Com_partner_shop_mobile store in active_data_source)
                {
                    if (store.latitude != 0 && store.longitude != 0)
                    {
                        listHasCoordinates = true;
                        break;
                    }
                }
            }

            if (listHasCoordinates)
            {
                if (this.menu != null)
                {
                    this.menu.FindItem(Resource.Id.action_gotomap).SetVisible(true);
                }
            }
            else
            {
                if (this.menu != null)
                {
                    this.menu.FindItem(Resource.Id.action_gotomap).SetVisible(false);
                }
            }
        }


        /// <summary>
        /// Builds the map payload from the active list, not the full list, so a filtered search
        /// maps only the matches.
        /// </summary>
        public void HandleMapButton()
        {
			try
			{
			SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);

            DBManagerSingleton db = TaltaDex.DBManagerSingleton.Instance;


            List<Com_partner_shop_mobile> data_source = new List<Com_partner_shop_mobile>();
            int i = 0;
            foreach (Com_partner_shop_mobile store in this.active_data_source)
            {
                if(i >= this.maxNumberOfObjectsForMap){
                    break;
                }

                // Here a shop qualifies if either coordinate is non-zero, and i counts only
                // qualifying shops. Shops without coordinates are skipped without using up the
                // cap.
                if (store.latitude != 0 || store.longitude != 0)
                {
                    data_source.Add(store);
                    i++;
                }
            }

			// The map screen receives a two-element list: a "S" type marker first, then the string
			// returned by storeObject for the shop list.
			string type = "S";

			string data = singleton.storeObject(data_source);

            List<string> parameters = new List<string>();
            parameters.Add(type);
            parameters.Add(data);

            Android.Content.Intent myIntent = new Android.Content.Intent(this, typeof(MapActivity_v4));


            myIntent.PutStringArrayListExtra("data", parameters);
            this.StartActivity(myIntent);
			}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
        }

		private void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs args) {

			try
			{
			// Position 0 is the header spacer added in OnCreate, so it is ignored and the rest are
			// shifted down by one to index active_data_source.
			if (args.Position > 0)
			{

				int position = args.Position - 1;

				// Both branches do the same thing. While the search field has focus, any row tap
				// just collapses the search, which resets the list, and does not open a shop.
				if (this.searchView.HasFocus) {

					if (this.searchView.Query != "") {

						this.searchview_item.CollapseActionView();
						return;

					} else {

						this.searchview_item.CollapseActionView();
						return;
					}

				} else {

					SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);

					Com_partner_shop_mobile shop = this.active_data_source[position];

					// The shop is passed through the singleton's object store, and only the
					// returned string travels in the intent extra.
					string data = this.singleton.storeObject(shop);

					Intent myIntent = new Intent(this, typeof(DetailActivity_v2));
					myIntent.PutExtra("data", data);

					this.StartActivity(myIntent);

				}
			}
			}catch(Exception ex){
				SKAndroidHelper.manageException(ex, this, true);
			}
		}


        /// <summary>
        /// base.OnBackPressed runs first, so the override transition is applied to the finishing
        /// activity. With dispose set, listeners and the adapter are detached so the ListView and
        /// SearchView stop calling back into this instance, and a garbage collection is then
        /// forced.
        /// </summary>
        public void manageBackButtonPressed(bool dispose)
        {
			base.OnBackPressed();
				
			if (AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
			{
				this.OverridePendingTransition(Resource.Animation.slide_out_left, Resource.Animation.slide_in_right);
			}
                
			if(dispose){
				this.listView.SetOnScrollListener(null);
				this.searchView.SetOnQueryTextListener(null);
				this.searchView.SetOnQueryTextFocusChangeListener(null);
				this.ReplaceListAdapter(null);
				GC.Collect();
			}
        }

		protected override void OnCreate(Bundle bundle)
		{
			try
			{
			base.OnCreate(bundle);

			// The base activity can flag creation as interrupted; the method then stops before the
			// layout, views or data exist.
			if (this.isCreateInterrupted) {
				return;
			}

			if (AppVociSingleton.getBooleanFromConfiguration("animation_slide"))
			{
				this.OverridePendingTransition(Resource.Animation.slide_in_left, Resource.Animation.slide_out_right);
			}
			
			
			SetContentView (Resource.Layout.DataPage2Layout);
			
			this.listView = FindViewById<ListView>(Resource.Id.listView);
				
			this.listView.SetOnScrollListener(this);
			
			// The extras list is expected to hold the action bar title at index 0 and the shop
			// list at index 1.
			IList<string> parameters = Intent.GetStringArrayListExtra ("data");
			

			// Index 1 is first treated as a key into the singleton's object store. If that lookup
			// yields null, the same string is parsed as a JSON array of shops instead.
			this.unordered_original_data_source = (List<Com_partner_shop_mobile>)AppVociSingleton.Instance.getStoredObject(parameters[1]);
			if(this.unordered_original_data_source == null){
				this.unordered_original_data_source = JsonConvert.DeserializeObject<List<Com_partner_shop_mobile>>(parameters[1]);
			}
			

			this.original_data_source = unordered_original_data_source;

			string actionBarTitle = parameters[0];

			LinearLayout mainlayout = FindViewById<LinearLayout>(Resource.Id.page22layout);
			Android.Support.V7.App.ActionBar actionBar = this.SupportActionBar;
			// This finds the same ListView as listView, since both lookups use
			// Resource.Id.listView.
			ListView list = FindViewById<ListView>(Resource.Id.listView);
				
				
			// Every state, including pressed and focused, maps to a transparent drawable, so
			// tapping a row shows no selection highlight.
			StateListDrawable states = new StateListDrawable();
			states.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
			states.AddState(new int[] { }, new ColorDrawable(Color.Transparent));
			this.listView.Selector = states;			
				
			list.Divider = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_listview_divider_color"));
			using (GradientDrawable gdActionBarBackground = new GradientDrawable()) {
				gdActionBarBackground.SetColor ((int)AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_background"));
				actionBar.SetBackgroundDrawable (gdActionBarBackground);
			}
			using (Drawable drawable = this.Resources.GetDrawable(Resource.Drawable.arrow_back))
			{
				drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
				actionBar.SetHomeAsUpIndicator(drawable);
			}
			this.SupportActionBar.Title = actionBarTitle;
			// The title is re-set as a spanned string so its colour can come from configuration
			// across its whole length.
			SpannableString s = new SpannableString(actionBar.Title);
			s.SetSpan(new ForegroundColorSpan(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_text_color")), 0, s.Length(), SpanTypes.InclusiveInclusive);
			actionBar.TitleFormatted = s;

			list.DividerHeight = AppVociSingleton.setDpFromConfigurationAndConvertInPx("listscreen2_listview_divider");
			this.listView.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_shadows");

			list.VerticalScrollBarEnabled = false;
				
			//let his be the list's header and footer so that they are scrolled out of the way automatically
				
			mainlayout.SetPadding (0, 0, 0, 0);

			// This blank header gets the configured action-bar height so the first row starts
			// below the action bar and scrolls under it. Because the header takes position 0, row
			// positions are shifted in ListView_ItemClick.
			View view = new View(this);
				
			view.LayoutParameters = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx("actionbar_height_for_scrolling"));
				
			list.AddHeaderView (view);
				
			View footerView = new View(this);
				
			list.AddFooterView (footerView);
				
			if (AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_backbutton"))
			{
				actionBar.SetDisplayHomeAsUpEnabled(true);
			}

			// The menu does not exist yet, so this binds the list but cannot show or hide the map
			// item. OnCreateOptionsMenu repeats that step once the menu is created.
			this.ResetDataSource();
				
			this.listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListView_ItemClick);
		}catch(Exception ex){
			SKAndroidHelper.manageException(ex, this, true);
		}
		
		}
		
		
		/// <summary>
		/// Scroll callbacks are received because OnCreate registers this activity as the scroll
		/// listener, but both handlers are empty.
		/// </summary>
		public void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
		{
		
		}
		
		public void OnScrollStateChanged (AbsListView view, ScrollState scrollState)
		{
		}
	}
}
