/*
 * Shows a list of shop categories handed over by the previous screen, and from it opens further
 * screens. OnCreate rebuilds the categories from the intent and sets category_id from the first
 * one. Later handlers and the adapter all depend on that state. Tapping a row, submitting a search
 * or pressing the map item each shows the shared progress HUD and sends an asynchronous request to
 * AppVociSingleton, passing this activity as the delegate. The result comes back through
 * AppVociSingletonShopList2, which picks the next activity from the action value, starts it on the
 * UI thread and hides the HUD. OnCreateOptionsMenu relies on OnCreate having filled the category
 * list.
 */
using System;
using System.Collections.Generic;
using AppVociiOS;
using TaltaDex;
using TaltaDex.UI;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using Android.Media;
using Android.Views;
using Android.Text;
using Android.Text.Style;
using Android.Content.Res;
using Android.Database;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Support.V4.View;
using Java.Interop;
using Java.Lang;
using Newtonsoft.Json;
using SymeNia;
using Koush;

namespace GaldaLio
{
	/// <summary>
	/// The activity is locked to portrait, and the MetaData attribute attaches the searchable XML
	/// resource. It registers itself as the SearchView's query, expand and focus listener, and as
	/// the singleton's query delegate, so request results are delivered to its callback methods.
	/// </summary>
	[Activity (Label = "ListActivity_v4", Theme = "@style/CustomActionBarTheme", ScreenOrientation = ScreenOrientation.Portrait)]
	[MetaData ("AppVociAndroid", Resource = "@xml/searchable")]			
	public class ListActivity_v4 : AppVociBaseActivity, Android.Support.V7.Widget.SearchView.IOnQueryTextListener, Android.Support.V4.View.MenuItemCompat.IOnActionExpandListener, View.IOnFocusChangeListener, AppVociSingletonDbQueryDelegate {
		ListView listView;
		Android.Support.V7.Widget.SearchView searchView;
		/// <summary>
		/// This list is rebuilt in OnCreate from the intent. Row positions map into it after
		/// subtracting the header, and it is indexed at 0 in OnCreate and OnCreateOptionsMenu, so
		/// it must not be empty.
		/// </summary>
		private List<Com_partner_shop_category> original_data_source;
		public string nome_sezione;
		Android.Views.IMenuItem searchview_item;
		Android.Views.IMenuItem showMap_item;
		Android.Views.IMenuItem home_item;
		/// <summary>
		/// Recomputed from scratch on every call to showMapButtonIfPossible.
		/// </summary>
		bool listHasCoordinates = false;
		/// <summary>
		/// Kept so that showMapButtonIfPossible can toggle the map item. It stays null until
		/// OnCreateOptionsMenu runs.
		/// </summary>
		Android.Views.IMenu menu;
		/// <summary>
		/// Copied from the first category in OnCreate. It is sent with search and map requests, and
		/// the adapter reads it to choose placeholder images.
		/// </summary>
		public int category_id;
		private SKLocalization loc = SKLocalization.Instance;

		protected override void OnResume ()
		{
			// The progress HUD is a shared singleton. It is rebound to this activity and hidden,
			// so a HUD still showing when the screen comes back is dismissed.
			SKProgressHud.SharedInstance.ChangeContext (this);
			SKProgressHud.SharedInstance.Hide (true);
			base.OnResume ();
		}

		public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
		{
			try{
				MenuInflater.Inflate(Resource.Menu.homemenu4, menu);
				this.menu = menu;

				searchview_item = menu.FindItem (Resource.Id.menu_action_search_list1);
				showMap_item = menu.FindItem (Resource.Id.menu_action_map_list1);
				home_item = menu.FindItem (Android.Resource.Id.Home);

				// The action view comes back as a Java object, so it needs JavaCast before the
				// listeners can be attached. This activity then receives submit, expand/collapse
				// and focus events.
				searchView = MenuItemCompat.GetActionView (searchview_item).JavaCast<Android.Support.V7.Widget.SearchView>();
				searchView.SetOnQueryTextListener (this);
				MenuItemCompat.SetOnActionExpandListener (searchview_item, this);

				searchView.SetOnQueryTextFocusChangeListener (this);

				// These ids address the support SearchView's own child views. They are recoloured
				// one by one from configuration keys.
				View searchPlate = searchView.FindViewById (Resource.Id.search_plate);

				TextView searchText = (TextView)searchPlate.FindViewById (Resource.Id.search_src_text);
				ImageView magImage = (ImageView)searchView.FindViewById (Resource.Id.search_button);
				ImageView closeBtn = (ImageView)searchView.FindViewById (Resource.Id.search_close_btn);
				View searchBox = searchView.FindViewById (Resource.Id.search_edit_frame);


				searchText.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_searchbar_textcolor"));
				searchText.SetHintTextColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_searchbar_hintcolor"));
				closeBtn.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_searchbar_cancelbutton_color"));
				searchBox.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_searchbar_editframe_background"));

				using (Drawable searchBoxTexFieldBackground = Resources.GetDrawable (Resource.Drawable.searchbox_field_background)) {
					searchBoxTexFieldBackground.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_searchbar_textcolor"), PorterDuff.Mode.SrcIn);
					searchPlate.SetBackgroundDrawable (searchBoxTexFieldBackground);

				}

				using (Drawable mapDrawable = Resources.GetDrawable (Resource.Drawable.ic_menu_action_map)) {
					mapDrawable.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
					showMap_item.SetIcon (mapDrawable);
				}

				using (Drawable searchDrawable = Resources.GetDrawable(Resource.Drawable.ic_menu_action_search_list1)) {
					searchDrawable.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_searchbutton_color"), PorterDuff.Mode.SrcAtop);
					searchview_item.SetIcon (searchDrawable);
				}

				searchText.Hint = loc.localizedString ("searchtext_hint_list1");
				searchText.TextSize = AppVociSingleton.setIntFromConfiguration ("listscreen1_searchbar_textsize");

				// This must run after this.menu has been assigned above. Before that point the
				// menu is null and the map item's visibility cannot be set.
				showMapButtonIfPossible ();

				// As soon as the menu exists, this requests the shops of the first category, with
				// an empty subgroup id and the forward action. Its result reaches
				// AppVociSingletonShopList2, which opens ListActivity2_v2 for that category.
				string categoryId = original_data_source[0].category_id.ToString();
				string subgroupId = "";
				SKProgressHud.SharedInstance.Show (AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
				AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_SubID (categoryId, subgroupId, original_data_source[0].title, this, appVociAction.forward);
			}catch (System.Exception ex){
				// Exceptions go to the manageException extension, and the method still returns
				// true so the menu is displayed.
				ex.manageException(this);
			}
			return true;
		}


		public override bool OnOptionsItemSelected(Android.Views.IMenuItem item)
		{
			try{
				// Only the up arrow and the map item are handled here. Any other item, or an
				// exception, falls through to the base implementation.
				switch (item.ItemId){
				case Android.Resource.Id.Home:
					manageBackButtonPressed(true);
					return true;
				case Resource.Id.menu_action_map_list1:
					HandleMapButton();
					return true;
				}
			}catch (System.Exception ex){
				ex.manageException(this);
			}
			return base.OnOptionsItemSelected(item);
		}


		/// <summary>
		/// Questo metodo viene chiamato quando l'utente preme Cerca sulla tastiera. Lancia la ricerca per la query inserita.
		/// </summary>
		public bool OnQueryTextSubmit(string query)
		{
			try{
				// The search view is collapsed before the request goes out. The query is sent with
				// category_id, and the result comes back tagged appVociAction.search. Returning
				// false leaves the SearchView's default submit handling in place.
				searchview_item.CollapseActionView ();
				AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_Name (category_id.ToString(), query, this, appVociAction.search);
			}catch (System.Exception ex){
				ex.manageException(this);
			}
			return false;
		}

		/// <summary>
		/// Typing filters nothing; a search starts only on submit.
		/// </summary>
		public bool OnQueryTextChange(string newText)
		{
			return false;
		}

		public void OnFocusChange(View v, bool hasFocus)
		{
		}


		/// <summary>
		/// The back arrow takes the collapsed-state colour. Returning true lets the collapse go
		/// ahead.
		/// </summary>
		public bool OnMenuItemActionCollapse(Android.Views.IMenuItem item)
		{
			try{
                using (Drawable backImage = this.Resources.GetDrawable (Resource.Drawable.ic_action_back)) {
					backImage.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
					this.SupportActionBar.SetHomeAsUpIndicator (backImage);
				}
			}catch (System.Exception ex){
				ex.manageException(this);
			}
			return true;
		}

		/// <summary>
		/// The back arrow takes the expanded-state colour. Returning true lets the expansion go
		/// ahead.
		/// </summary>
		public bool OnMenuItemActionExpand(Android.Views.IMenuItem item)
		{
			try{
				using (Drawable backImage = this.Resources.GetDrawable (Resource.Drawable.ic_action_back)) {
					backImage.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_backbutton_searchexpanded_color"), PorterDuff.Mode.SrcAtop);
					this.SupportActionBar.SetHomeAsUpIndicator (backImage);
				}
			}catch (System.Exception ex){
				ex.manageException(this);
			}

			return true;
		}
			

		public override void OnBackPressed ()
		{
			// Back goes through manageBackButtonPressed, so a focused search view is cleared
			// before the screen can close.
			manageBackButtonPressed (true);
		}

		/// <summary>
		/// For each category in turn, this loads its shops from the "CMS" database, using
		/// category_id and the category's id as the subgroup. It stops at the first shop whose
		/// latitude and longitude are both non-zero. A shop at (0.0, 12.3) does not count. The map
		/// item is then shown or hidden, and nothing changes while menu is null.
		/// </summary>
		public void showMapButtonIfPossible ()
		{
			listHasCoordinates = false;

			DBManagerSingleton dbmanager = null;
			dbmanager = DBManagerSingleton.Instance;

			if (original_data_source.Count > 0)
			{
				foreach (Com_partner_shop_category item in original_data_source)
				{
					string subgroup_id = item.id;

					foreach (Com_partner_shop_mobile shop in Com_partner_shop_mobileDAO.getList_id_gruppo_subgruppo(dbmanager.getDbManager("CMS"), category_id.ToString (),subgroup_id)) {
						if (shop.latitude != 0.0 && shop.longitude != 0.0)
						{
							listHasCoordinates = true;
							break;
						}
					}

					// Leaves the outer loop once the inner loop has found a located shop.
					if (listHasCoordinates) { break; }
				}
			}

			if (listHasCoordinates) {
				if (this.menu != null) {
					menu.FindItem (Resource.Id.menu_action_map_list1).SetVisible (true);
				}
			}
			else
			{
				if (this.menu != null)
				menu.FindItem (Resource.Id.menu_action_map_list1).SetVisible (false);
			}
		}
			

		public void HandleMapButton ()
		{
			try{
				// The HUD is shown before the asynchronous map request and hidden in
				// AppVociSingletonShopList2 when the result arrives.
				SKProgressHud.SharedInstance.Show (AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
				AppVociSingleton.Instance.mappa_get_Mobiles_With_ID (category_id.ToString(), this, appVociAction.map);
			}catch (System.Exception ex){
				ex.manageException(this);
			}
		}
			

		void ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs args)
		{
			try{
				// Position 0 is the spacer header added in OnCreate, so data positions are shifted
				// by one. Tapping position 3 opens original_data_source[2].
				if (args.Position > 0) //Tappo l'header
				{
					int indexPath = args.Position - 1;

					if (searchView.HasFocus == true)
					{
						// If the search view is focused but the user clicks on a list item:
						// - When the SearchView is empty, collapse - destroy - it and cancel the operation
						// - When the SearchView has text, just cancel the operation
						if (searchView.Query == "") { this.searchview_item.CollapseActionView(); }
						else { manageBackButtonPressed (false); }
					}
					else
					{
						string categoryId = original_data_source[indexPath].category_id.ToString();
						string subgroupId = original_data_source[indexPath].id;

						SKProgressHud.SharedInstance.Show (AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
						// The category title travels with the request and becomes the first data
						// element of the next screen.
						AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_SubID (categoryId, subgroupId, original_data_source[indexPath].title, this, appVociAction.forward);
					}
				}
			}catch (System.Exception ex){
				ex.manageException(this);
			}
		}

		/// <summary>
		/// This screen ignores category-list results.
		/// </summary>
		public void AppVociSingletonCategoriesList(AppVociSingleton singleton, List<Com_partner_shop_category> categories, string sectionName, int categoryId) {
		}

		/// <summary>
		/// Without an action value, this callback decides by subgroupId. A non-null id opens
		/// ListActivity2_v2 with [title, stored-shops key]. A null id opens MapActivity_v4 with
		/// ["S", stored-shops key]. Starting the activity and hiding the HUD are posted to the UI
		/// thread.
		/// </summary>
		public void AppVociSingletonShopList(AppVociSingleton singleton, List<Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle) {
			Intent intent = null;

			if (subgroupId != null) {
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat2Selected, categoryId, subgroupId);

				var mobileData = singleton.storeObject(shopMobiles);
				intent = new Intent(this, typeof(ListActivity2_v2));
				List<string> dataElements = new List<string> ();
				dataElements.Add (subgroupTitle);
				dataElements.Add (mobileData);
				intent.PutStringArrayListExtra("data", dataElements);
			}
			else
			{
				var categoryType = "S";
				var mobileData = singleton.storeObject(shopMobiles);
				List<string> dataElements = new List<string> ();
				dataElements.Add (categoryType);
				dataElements.Add (mobileData);
				intent = new Intent (this, typeof(MapActivity_v4));
				intent.PutStringArrayListExtra("data", dataElements);
			}

			RunOnUiThread (() =>
				{
					if (intent != null) {
						this.StartActivity(intent);
					}

					SKProgressHud.SharedInstance.Hide(true);

					return;
				});
		}


		/// <summary>
		/// The action value picks the destination. forward opens ListActivity2_v2 with [title,
		/// shops key], and map opens MapActivity_v4 with ["S", shops key]. A search with results
		/// opens SearchActivity with [title, shops key, categories key]. An empty search, or any
		/// other action, leaves intent null, so only the HUD is hidden.
		/// </summary>
		public void AppVociSingletonShopList2(AppVociSingleton singleton, List<Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle, appVociAction action) {
			Intent intent = null;

			if (action == appVociAction.forward) {
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat2Selected, categoryId, subgroupId);

				var mobileData = singleton.storeObject(shopMobiles);
				intent = new Intent(this, typeof(ListActivity2_v2));
				List<string> dataElements = new List<string> ();
				dataElements.Add (subgroupTitle);
				dataElements.Add (mobileData);
				intent.PutStringArrayListExtra("data", dataElements);
			} else if (action == appVociAction.map) {
				var categoryType = "S";
				var mobileData = singleton.storeObject(shopMobiles);
				List<string> dataElements = new List<string> ();
				dataElements.Add (categoryType);
				dataElements.Add (mobileData);
				intent = new Intent (this, typeof(MapActivity_v4));
				intent.PutStringArrayListExtra("data", dataElements);
			} else if (action == appVociAction.search) {
				// When nothing is found, a toast is shown and no screen is opened.
				if (shopMobiles.Count < 1) {
					RunOnUiThread (() =>{
						Toast.MakeText(this, loc.localizedString("toast_search_noresult"), ToastLength.Short).Show();
						return;
					});
				} else {
					AppVociSingleton.Instance.logger.logUserOperation (SKStoreLocatorLogOperation.Cat2Selected, categoryId, subgroupId);

					var mobileData = singleton.storeObject (shopMobiles);
					// The category list is stored as well, so the search screen receives it as its
					// third data element.
					var dataSourceData = singleton.storeObject (original_data_source);
					intent = new Intent (this, typeof(SearchActivity));
					List<string> dataElements = new List<string> ();
					dataElements.Add (subgroupTitle);
					dataElements.Add (mobileData);
					dataElements.Add (dataSourceData);
					intent.PutStringArrayListExtra ("data", dataElements);
				}
			}
				
			// This runs in every branch, so the HUD is hidden even when no activity starts.
			RunOnUiThread (() =>
				{
					if (intent != null) {
						this.StartActivity(intent);
					}

					SKProgressHud.SharedInstance.Hide(true);

					return;
				});
		}


		/// <summary>
		/// Back handling happens in a fixed order. A focused search view only loses focus and the
		/// screen stays. Otherwise a parent activity, if present, handles back. Otherwise the
		/// activity closes through the base handler, with the pop animation when "animation_slide"
		/// is set. dispose forces a garbage collection only on that last path: OnBackPressed passes
		/// true, a row tap passes false.
		/// </summary>
		public void manageBackButtonPressed (bool dispose){
			if (this.searchView.HasFocus) {
				this.searchView.ClearFocus ();
			} else if (this.Parent != null) {
				this.Parent.OnBackPressed();
			} else {
				base.OnBackPressed ();
				if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide"))
				{
					this.OverridePendingTransition(Resource.Animation.anim_short_pop_from_right_enter, Resource.Animation.anim_short_pop_from_right_exit);
				}

				if (dispose){System.GC.Collect();}
			}
		}


		/// <summary>
		/// The intent's "data" list must hold at least two strings. [0] is the section name used as
		/// the title. [1] is either a key for getStoredObject or, when that lookup returns null,
		/// the categories serialized as JSON.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			try{
				base.OnCreate (bundle);

				// This checks the flag set by the base activity after base.OnCreate, and stops
				// building the screen when it is set.
				if (isCreateInterrupted) { return; }

				if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide"))
				{
					OverridePendingTransition (Resource.Animation.anim_slide_in_from_right, Resource.Animation.anim_slide_out_to_right);
				}

                this.SetContentView (Resource.Layout.List1layout);

				IList<string> dataElements = this.Intent.GetStringArrayListExtra ("data");

				nome_sezione = dataElements [0];
				original_data_source = (List<Com_partner_shop_category>)AppVociSingleton.Instance.getStoredObject (dataElements [1]);

				if (original_data_source == null) {
					original_data_source = JsonConvert.DeserializeObject<List<Com_partner_shop_category>> (dataElements [1]);
				}

				// An empty category list throws here. The catch below then leaves the screen
				// without an adapter or click handler.
				category_id = original_data_source [0].category_id;

				this.listView = base.FindViewById<ListView> (Resource.Id.list1ListView_list1);

				LinearLayout linearLayout1 = this.FindViewById<LinearLayout>(Resource.Id.linearLayout1);

				Android.Support.V7.App.ActionBar actionBar = SupportActionBar;

				// This local variable shadows the listView field but finds the same view.
				ListView listView = this.FindViewById<ListView> (Resource.Id.list1ListView_list1);
				// Every state maps to transparent, so rows show no press or focus highlight.
				StateListDrawable stateListDrawable = new StateListDrawable ();
				stateListDrawable.AddState (new int[]{ Android.Resource.Attribute.StatePressed }, new ColorDrawable (Color.Transparent));
				stateListDrawable.AddState (new int[]{ Android.Resource.Attribute.StateFocused }, new ColorDrawable (Color.Transparent));
				stateListDrawable.AddState (new int[]{ }, new ColorDrawable (Color.Transparent));
				listView.Selector = stateListDrawable;

				using (ColorDrawable c = new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_listview_divider_color"))) {
					listView.Divider = c;
				}

				using (GradientDrawable d = new GradientDrawable()) {
					d.SetColor ((int) AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_background"));
					actionBar.SetBackgroundDrawable (d);
				}

				using (Drawable backImage = this.Resources.GetDrawable (Resource.Drawable.ic_action_back)) {
					backImage.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
					actionBar.SetHomeAsUpIndicator (backImage);
				}
					
				this.SupportActionBar.Title = nome_sezione;
				// The title is re-wrapped in a span to colour it, so this has to follow the
				// assignment of the plain title above.
				var s = new SpannableString (actionBar.Title);
				s.SetSpan (new ForegroundColorSpan (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen1_actionbar_text_color")), 0, s.Length (), SpanTypes.ExclusiveExclusive);
				actionBar.TitleFormatted = s;

				listView.DividerHeight = AppVociSingleton.setDpFromConfigurationAndConvertInPx ("listscreen1_listview_divider");

				listView.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration ("listscreen1_actionbar_shadows");
				listView.VerticalScrollBarEnabled = false;

				// An empty header, as tall as the configured action bar height, pushes the first
				// row below the bar. That header is why ListView_ItemClick subtracts one from the
				// position.
				View perspectiveHeaderView = new Android.Views.View (this);
				perspectiveHeaderView.LayoutParameters = new AbsListView.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("actionbar_height_for_scrolling"));
				listView.AddHeaderView (perspectiveHeaderView);
				View footerView = new Android.Views.View (this);
				listView.AddFooterView (footerView);

				if (AppVociSingleton.getBooleanFromConfiguration ("listscreen1_actionbar_backbutton")) {
					actionBar.SetDisplayHomeAsUpEnabled (true);
				}

				// The adapter receives the activity itself so that it can read category_id and
				// Resources.
				listView.Adapter = new ListAdapter_v4(this, original_data_source);
				listView.ItemClick += ListView_ItemClick;
			}catch (System.Exception ex){
				ex.manageException(this);
			}
		}

		protected override void OnPause ()
		{
			base.OnPause ();
			// searchView is null if the menu was never created. A focused search view is
			// collapsed, so the screen does not resume with it expanded.
			if (searchView != null && searchView.HasFocus == true) {
				this.searchview_item.CollapseActionView ();
			}
		}
	}
}
