/*
 * Shows a searchable list of partner events passed in by the caller, and lets the user open one
 * event's detail screen or show the listed events on a map. OnCreate reads a two-string "data"
 * extra (title, then a stored-object key or JSON), works out each event's distance when a location
 * is known, and binds the full list through ResetDataSource. A search submit swaps in a filtered
 * list; collapsing the search field or finding no match brings the full list back. The map menu
 * item is shown only while the shown list holds an event with both coordinates nonzero. Detail and
 * map screens get their data through the singleton's object store, and OnResume hides the progress
 * HUD shown before leaving.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Support.V7.Widget;
using Android.Support.V4.View;
using Android.Widget;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Content;

using SymeNia;
using TaltaDex;
using TaltaDex.UI;
using AppVociiOS;
using Newtonsoft.Json;

using Java.Interop;
using Java.Util.Concurrency;
using System;
using System.Collections.Generic;

using SearchView = Android.Support.V7.Widget.SearchView;

namespace GaldaLio
{
	[Activity (Label = "ListEventsActivity_v2", MainLauncher = false, ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, Theme="@style/CustomActionBarTheme")]		
	[MetaData ("GaldaLioAndroid", Resource = "@xml/searchable")]
	public class ListEventsActivity_v2 : AppVociBaseActivity, SearchView.IOnQueryTextListener, MenuItemCompat.IOnActionExpandListener, View.IOnFocusChangeListener, AbsListView.IOnScrollListener
	{
		#region UI FIELDS

		AppVociSingleton singleton=AppVociSingleton.Instance;
		SKLocalization loc = SKLocalization.Instance;
		/// <summary>
		/// Cap on how many events HandleMapButton passes to the map screen.
		/// </summary>
		int maxNumberOfObjectsForMap = 50;
		ListView listView;
		SearchView searchView;
		#endregion

		#region DATA FIELDS
		/// <summary>
		/// The list as received in OnCreate, with distances filled in when a location is known;
		/// original_data_source points at this same list.
		/// </summary>
		private List<Com_partner_event_mobile> unordered_original_data_source;
		/// <summary>
		/// Full list that search always filters and that ResetDataSource restores.
		/// </summary>
		private List<Com_partner_event_mobile> original_data_source;
		/// <summary>
		/// List the current adapter shows and that the map button and map screen work from; it is
		/// either the full list or the last search result.
		/// </summary>
		private List<Com_partner_event_mobile> active_data_source;
		/// <summary>
		/// Read by ListView_ItemClick to find the tapped event. Its index is the list position
		/// minus the header row.
		/// </summary>
		public List<Com_partner_event_mobile> realSource;
		/// <summary>
		/// Adjusted click positions equal to this or positionOfSecondTitle are treated as section
		/// titles and ignore taps.
		/// </summary>
		public int positionOfFirstTitle;
		public int positionOfSecondTitle;

		#endregion

		/// <summary>
		/// Set by showMapButtonIfPossible: true when some event in the shown list has both latitude
		/// and longitude nonzero.
		/// </summary>
		private bool listHasCoordinates;
		/// <summary>
		/// Null until OnCreateOptionsMenu runs, so showMapButtonIfPossible can only change the map
		/// item's visibility after that.
		/// </summary>
		private IMenu menu;
		private IMenuItem searchview_item;
		private IMenuItem showMap_item;

		/// <summary>
		/// Inflates the menu, hooks this activity up as the search view's query, expand and focus
		/// listener, and colours the search view's inner parts from configuration. Returning true
		/// keeps the menu shown even when styling throws.
		/// </summary>
		public override bool OnCreateOptionsMenu (IMenu menu)
		{
			try {
				MenuInflater.Inflate (Resource.Menu.list_events_menu_v2, menu);
				this.menu=menu;

				searchview_item = menu.FindItem (Resource.Id.menu_search);
				showMap_item = menu.FindItem (Resource.Id.menu_show_map);

				searchView = MenuItemCompat.GetActionView (searchview_item).JavaCast<SearchView> ();
				searchView.SetOnQueryTextListener (this);

				MenuItemCompat.SetOnActionExpandListener (searchview_item, this);
				searchView.SetOnQueryTextFocusChangeListener (this);

				// The search bar's inner views are found by resource id so their colours can be
				// set one by one.
				View view = searchView.FindViewById<View> (Resource.Id.search_bar);

				TextView textView = (TextView)view.FindViewById (Resource.Id.search_src_text);

				ImageView searchMag = (ImageView)searchView.FindViewById (Resource.Id.search_mag_icon);

				ImageView searchClose = (ImageView)searchView.FindViewById (Resource.Id.search_close_btn);
				View viewbackground = searchView.FindViewById (Resource.Id.search_plate);

				textView.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_searchbar_textcolor"));
				textView.SetHintTextColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_searchbar_hintcolor"));
				searchClose.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_searchbar_cancelbutton_color"));
				viewbackground.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_searchbar_editframe_background"));
			
				using (Drawable d = this.Resources.GetDrawable (Resource.Drawable.abc_ic_search)) {
					d.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_searchbar_textcolor"), PorterDuff.Mode.SrcIn);
					view.SetBackgroundDrawable (d);
				}
				using (Drawable d = this.Resources.GetDrawable (Resource.Drawable.ic_action_location_found)) {
					d.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
					showMap_item.SetIcon (d);
				}
				using (Drawable d = this.Resources.GetDrawable (Resource.Drawable.ic_action_search)) {
					d.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_searchbutton_color"), PorterDuff.Mode.SrcAtop);
					searchview_item.SetIcon (d);
				}
				textView.Hint = loc.localizedString ("searchtext_hint_list2", null, null);
				textView.TextSize = AppVociSingleton.setIntFromConfiguration ("listscreen2_searchbar_textsize");
				// Needed here because the menu did not exist when OnCreate first ran
				// ResetDataSource.
				showMapButtonIfPossible ();
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
			return true;
		}

		/// <summary>
		/// Frees the adapter's bitmap cache under memory pressure, and only when the list is bound
		/// to a ListEventsAdapter_v2.
		/// </summary>
		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
			if (this.listView.Adapter != null && this.listView.Adapter is ListEventsAdapter_v2) {
				((ListEventsAdapter_v2)this.listView.Adapter).clearBmpCache ();
			}
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{ 
			try {
				switch (item.ItemId) {
				case Android.Resource.Id.Home:
					{
						this.manageBackButtonPressed (true);
						return true;
					}	
				case Resource.Id.menu_show_map:
					{
						HandleMapButton ();
						return true;	
					}	
				default:
					break;
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
			return base.OnOptionsItemSelected (item);
		}

		/// <summary>
		/// Detaches the old adapter before disposing it, so the ListView never holds a disposed
		/// adapter. Passing null leaves the list with no adapter.
		/// </summary>
		protected void ReplaceListAdapter(BaseAdapter newAdapter)
		{
			if (this.listView.Adapter != null)
			{
				var adapter = this.listView.Adapter as IDisposable;
				this.listView.Adapter = null;
				adapter.Dispose ();
			}
			this.listView.Adapter = newAdapter;
		}

		/// <summary>
		/// Shows the full list again: a new adapter over original_data_source, then the map item's
		/// visibility is worked out for it.
		/// </summary>
		protected void ResetDataSource(){
			try
			{
				this.active_data_source=this.original_data_source;
				this.ReplaceListAdapter (new ListEventsAdapter_v2 (this, this.active_data_source));
				this.listView.RefreshDrawableState ();
				this.showMapButtonIfPossible ();
			}
			catch (Exception ex)
			{
				SKAndroidHelper.manageException( ex, this, true);
			}	
		}

		#region SearchView.IOnQueryTextListener implementation
		/// <summary>
		/// Case-insensitive substring match of the query against each event's title or search_key.
		/// It always searches the full list, not the previous result. For example, "jazz" matches a
		/// title "Summer Jazz Night". With matches, the results replace the list and the keyboard
		/// focus is cleared. With none, the search view is collapsed, and the collapse listener
		/// restores the full list before the toast is shown. Returning false leaves the default
		/// submit handling in place.
		/// </summary>
		public bool OnQueryTextSubmit (string query)
		{
			try {
				AppVociSingleton.Instance.logger.logUserOperation (SKStoreLocatorLogOperation.Search, query, null);
				List<Com_partner_event_mobile> currentSource = this.original_data_source;
				List<Com_partner_event_mobile> resultArray = new List<Com_partner_event_mobile> ();
				foreach (Com_partner_event_mobile obj in currentSource) {
					if (obj.title.ToLower ().Contains (query.ToLower ()) || obj.search_key.ToLower ().Contains (query.ToLower ())) {
						resultArray.Add (obj);
					}
				}
				if (resultArray.Count > 0) {
					this.active_data_source = resultArray;
					this.showMapButtonIfPossible ();
					this.ReplaceListAdapter (new ListEventsAdapter_v2 (this, this.active_data_source));
					this.listView.RefreshDrawableState ();
					this.searchView.ClearFocus ();
				} else {

					this.searchview_item.CollapseActionView();
					Toast.MakeText (this, this.loc.localizedString ("toast_search_noresult", null, null), ToastLength.Short).Show ();
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
			return false;
		}

		/// <summary>
		/// Nothing filters as the user types; only submit searches.
		/// </summary>
		public bool OnQueryTextChange (string newText)
		{
			return false;
		}
		#endregion

		#region View.IOnFocusChangeListener implementation
		public void OnFocusChange (View v, bool hasFocus)
		{
		}
		#endregion

		#region MenuItemCompat.IOnActionExpandListener implementation
		/// <summary>
		/// Collapsing the search view always restores the full list and recolours the up arrow with
		/// the "collapsed" colour.
		/// </summary>
		public bool OnMenuItemActionCollapse (IMenuItem item)
		{
			try {
				this.ResetDataSource ();
				using (Drawable d = this.Resources.GetDrawable (Resource.Drawable.abc_ic_ab_back_mtrl_am_alpha)) {
					d.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);

					this.SupportActionBar.SetHomeAsUpIndicator (d);
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
			return true;
		}

		/// <summary>
		/// Only recolours the up arrow while search is open; the list is left as it is.
		/// </summary>
		public bool OnMenuItemActionExpand (IMenuItem item)
		{
			try {
				using (Drawable d = this.Resources.GetDrawable (Resource.Drawable.abc_ic_ab_back_mtrl_am_alpha)) {
					d.SetColorFilter (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_backbutton_searchexpanded_color"), PorterDuff.Mode.SrcAtop);
					this.SupportActionBar.SetHomeAsUpIndicator (d);
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
			return true;
		}
		#endregion

		#region Override Event

		public override void OnBackPressed ()
		{
			this.manageBackButtonPressed (true);
		}

		/// <summary>
		/// Moves the shared progress HUD onto this activity and hides it. This clears the HUD that
		/// HandleMapButton or an item click showed before starting another screen, once the user
		/// comes back.
		/// </summary>
		protected override void OnResume ()
		{
			SKProgressHud.SharedInstance.ChangeContext (this);
			SKProgressHud.SharedInstance.Hide (true);
			base.OnResume ();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Scans the shown list for an event with both latitude and longitude nonzero and stops at
		/// the first. The map item is shown if one is found and hidden if not. When the menu is
		/// still null, only the flag is updated.
		/// </summary>
		public void showMapButtonIfPossible ()
		{
			this.listHasCoordinates = false;
			if (this.active_data_source.Count > 0) {
				foreach (Com_partner_event_mobile obj in this.active_data_source) {
					if (obj.latitude != 0 && obj.longitude != 0) {
						this.listHasCoordinates = true;	
						break;
					}
				}
			}
			if (this.listHasCoordinates) {
				if (this.menu != null) {
					this.menu.FindItem (Resource.Id.menu_show_map).SetVisible (true);
					return;
				}
			} else if (this.menu != null) {
				this.menu.FindItem (Resource.Id.menu_show_map).SetVisible (false);
			}
		}

		/// <summary>
		/// Collects, in list order, at most maxNumberOfObjectsForMap events with latitude or
		/// longitude nonzero. With 80 such events, only the first 50 are sent. It stores them in
		/// the singleton and starts the map screen with a two-string extra: the handler "E" and the
		/// storage key. On failure the HUD shown first is left to the exception handler.
		/// </summary>
		public void HandleMapButton ()
		{
			try {
				SKProgressHud.SharedInstance.Show (AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);

				var dbManager = DBManagerSingleton.Instance;
				List<Com_partner_event_mobile> selectedObjects = new List<Com_partner_event_mobile> ();



				int numberOfSelectedObjects = 0;
				foreach (Com_partner_event_mobile p in this.active_data_source) {
					if (numberOfSelectedObjects >= this.maxNumberOfObjectsForMap) {
						break;
					}

					// This test needs only one coordinate to be nonzero, unlike
					// showMapButtonIfPossible, which needs both.
					if (p.latitude != 0 || p.longitude != 0) {
						selectedObjects.Add (p);

						numberOfSelectedObjects++;
					}
				}
				string searchHandler = "E"; 
				string objHolder = singleton.storeObject (selectedObjects);

				var extra = new List<string> ();
				extra.Add (searchHandler);
				extra.Add (objHolder);

				var mapActivityIntent = new Intent (this, typeof(MapActivity_v4));
				mapActivityIntent.PutStringArrayListExtra ("data", extra);
				this.StartActivity (mapActivityIntent);


			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
		}
		#endregion

		#region ListView Events
		/// <summary>
		/// Position 0 is the header spacer added in OnCreate, so taps on it are ignored and other
		/// positions are shifted down by one before any lookup.
		/// </summary>
		private void ListView_ItemClick (object sender, AdapterView.ItemClickEventArgs args)
		{	

			try {
				if (args.Position > 0) {
					var adjustedPosition = args.Position - 1;

					if (adjustedPosition == this.positionOfFirstTitle) {
						return;
					}
					if (adjustedPosition == this.positionOfSecondTitle) {
						return;
					}
					// While the search field has focus, a tap only closes search, which restores
					// the full list through the collapse listener. Both branches do the same,
					// whatever the query text is.
					if (this.searchView.HasFocus) {
						if ((this.searchView.Query != "")) {
							this.searchview_item.CollapseActionView();
						}			
						else {
							this.searchview_item.CollapseActionView();
						}
					} else {
						// The event is stored in the singleton, and only its key is passed to the
						// detail screen.
						SKProgressHud.SharedInstance.Show (AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
						Com_partner_event_mobile obj = this.realSource[adjustedPosition];
						string objHolder = singleton.storeObject (obj);
						var detailActivityIntent = new Intent (this, typeof(DetailEventActivity_v2));
						detailActivityIntent.PutExtra ("data", objHolder);
						this.StartActivity (detailActivityIntent);
					}
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
		}
		#endregion

		#region Manage back button

		/// <summary>
		/// When this activity sits inside a parent activity, the parent handles back. Otherwise the
		/// activity finishes with the reversed slide animation, and with dispose it drops its
		/// listeners and adapter before forcing a garbage collection.
		/// </summary>
		public void manageBackButtonPressed (bool dispose)
		{
			if (this.Parent != null) {
				this.Parent.OnBackPressed ();
			} else {
				base.OnBackPressed ();
				if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide")) {
					this.OverridePendingTransition (Resource.Animation.slide_in_left_push, Resource.Animation.slide_out_right_push);
				}
				if (dispose) {
					listView.SetOnScrollListener (null);
					searchView.SetOnQueryTextListener (null);
					searchView.SetOnQueryTextFocusChangeListener (null);
					this.ReplaceListAdapter (null);
					GC.Collect ();
				}
			}
		}

		#endregion

		#region Initialization
		/// <summary>
		/// The base class may set isCreateInterrupted, and then setup stops at once.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			try {
				base.OnCreate (bundle);
				if (this.isCreateInterrupted) {
					return;
				}

				if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide")) {
					this.OverridePendingTransition (Resource.Animation.slide_in_right_push, Resource.Animation.slide_out_left_push);
				}

				this.SetContentView (Resource.Layout.list_event_layout_v2);
				this.listView = this.FindViewById<ListView> (Resource.Id.listEventsListView);
				this.listView.SetOnScrollListener (this);

				IList<string> extr = this.Intent.GetStringArrayListExtra ("data");
				// extr[1] is first looked up as a key in the singleton's object store. When
				// nothing is stored under it, it is read as a JSON event list instead.
				this.unordered_original_data_source = (List<Com_partner_event_mobile>)AppVociSingleton.Instance.getStoredObject (extr [1]);
				if (this.unordered_original_data_source == null) {
					this.unordered_original_data_source = JsonConvert.DeserializeObject<List<Com_partner_event_mobile>> (extr [1]);
				}

				TaltaDex.SKLocation currentLocation = SKLocationManager.Instance.lastLocation;

				// Without a last known location, distances stay as they came in.
				if (currentLocation != null) {
					foreach (Com_partner_event_mobile p in this.unordered_original_data_source) {
						p.distance = currentLocation.distanceFromCoordinates (p.latitude, p.longitude);
					}
				}

				// No ordering is applied here; the full list keeps the order it arrived in.
				this.original_data_source = this.unordered_original_data_source;
				string title = extr [0];

				var layout = this.FindViewById<LinearLayout> (Resource.Id.list_event_layout_v2);
				var actionBar = this.SupportActionBar;
				// This looks up the same ListView as this.listView, so styling through either one
				// affects the same list.
				ListView listView2 = this.FindViewById<ListView> (Resource.Id.listEventsListView);
				// Transparent drawables for the pressed, focused and default states remove any row
				// highlight.
				StateListDrawable states = new StateListDrawable ();
				states.AddState (new[] {
					Android.Resource.Attribute.StatePressed
				}, new ColorDrawable (Color.Transparent));
				states.AddState (new[] {
					Android.Resource.Attribute.StateFocused
				}, new ColorDrawable (Color.Transparent));
				states.AddState (new int[0], new ColorDrawable (Color.Transparent));
				this.listView.Selector = states;
				listView2.Divider = new ColorDrawable (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_listview_divider_color"));
				this.SupportActionBar.Title = title;

				// Recolours the whole title text with a span from its first to its last character.
				SpannableString s = new SpannableString (actionBar.Title);
				s.SetSpan (new ForegroundColorSpan (AppVociSingleton.setColorFromConfigurationAndroid ("listscreen2_actionbar_text_color")), 0, s.Length (), SpanTypes.InclusiveInclusive);

				actionBar.TitleFormatted = s;
				listView2.DividerHeight = AppVociSingleton.setDpFromConfigurationAndConvertInPx ("listscreen2_listview_divider");
				this.listView.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration ("listscreen2_actionbar_shadows");
				listView2.VerticalScrollBarEnabled = false;
				layout.SetPadding (0, 0, 0, 0);

				// A blank header as tall as the configured action bar height keeps the first row
				// from starting under the action bar. Item clicks subtract one to skip this row.
				View view = new View (this);
				view.LayoutParameters = new AbsListView.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("actionbar_height_for_scrolling"));
				listView2.AddHeaderView (view);
			
				View footerView = new View (this);
				listView2.AddFooterView (footerView);
			
			
				if (AppVociSingleton.getBooleanFromConfiguration ("listscreen2_actionbar_backbutton")) {
					actionBar.SetDisplayHomeAsUpEnabled (true);
				}
				// Binds the full list and sets the item-click handler last, after all list styling
				// is done.
				this.ResetDataSource ();
				this.listView.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs> (this.ListView_ItemClick);
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this, true);
			}
		}
		#endregion

		#region IOnScrollListener implementation
		public void OnScroll (AbsListView view, int firstVisibleItem, int visibleItemCount, int totalItemCount)
		{

		}

		public void OnScrollStateChanged (AbsListView view, ScrollState scrollState)
		{
  
		}
		#endregion
	}
}
