/*
 * Opens the shop and event tab activities by class name after a full start and a GPS fix near the
 * sample shops, then navigates with text commands and checks screens and logged operations. Open
 * hands back a live session, and each test disposes it with using. Label and Selected read the tab
 * headers on the UI thread. A selected header must be black and bold, while the other is white and
 * normal, which assumes exactly two tabs.
 */
using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Host;
using Android.Widget;
using Xunit;
using Id = GaldaLio.Resource.Id;

// Jobs of the shop and event tabs (jobs.md S9-S13): ShopActivity_v2, EventsActivity_v2, ListActivity_v4, SearchActivity,
// ListEventsActivity_v2, started by class name as `am start` does, with the sample data and a fix near the shops.
public class TabsJobTests
{
	/// <summary>
	/// The full start must finish before the fix and the start command, so the activity opens with
	/// data and a position. The caller owns and disposes the session.
	/// </summary>
	static AppSession Open (string activity, out string screen)
	{
		var app = new AppSession ();
		app.Start ();
		app.Run ("gps 43.7700 11.2550");
		app.Run ("start GaldaLio." + activity);
		screen = app.Run ("wait");
		return app;
	}

	static TextView Label (int tab, int id)
	{
		TextView t = null;
		// The cast holds only while a tab activity is in front; it fails if another activity is
		// current.
		AppHost.RunOnUi (() => t = ((TabActivity)AppHost.Current).TabHost.TabWidget.GetChildAt (tab).FindViewById<TextView> (id));
		return t;
	}

	static void Selected (int tab, int id)
	{
		Assert.True (Label (tab, id).TextColor == Color.Black && Label (tab, id).Style == TypefaceStyle.Bold);
		// 1 - tab maps 0 to 1 and 1 to 0, so this check covers a two-tab header only.
		Assert.True (Label (1 - tab, id).TextColor == Color.White && Label (1 - tab, id).Style == TypefaceStyle.Normal);
	}


	[Fact]
	public void ShopTabsShowCategoriesAndEventsOfTheirGroups ()
	{
		using (var app = Open ("ShopActivity_v2", out var s)) {
			// The category list's menu opens the first category's shops at once (J61).
			Assert.Contains ("ShopActivity_v2 > ListActivity2_v2", s);
			// Back from the shops list reveals the tab activity's category list.
			s = app.Run ("back");
			Assert.Contains ("tab activity ListActivity_v4", s);
			Assert.Contains ("\"Fashion\"", s);
			Assert.Contains ("\"Books\"", s);
			Selected (0, Id.tabsText);
			app.Run ("item Tabs 1");
			s = app.Run ("wait");
			Assert.Contains ("tab activity ListEventsActivity_v2", s);
			Assert.Contains ("\"Christmas market\"", s);
			Assert.DoesNotContain ("Jazz night", s);
			Selected (1, Id.tabsText);
			// Switching to tab 1 logs its group as param1=1; going back to tab 0 logs Cat1Selected
			// with 3.
			Assert.True (app.Logged ("operation=EventListSelected param1=1") != null);
			app.Run ("item Tabs 0");
			s = app.Run ("wait");
			Assert.Contains ("tab activity ListActivity_v4", s);
			Selected (0, Id.tabsText);
			Assert.True (app.Logged ("operation=Cat1Selected param1=3") != null);
			// Back from the tab activity leaves it entirely, showing the welcome screen.
			Assert.Contains ("activity WelcomeActivity", app.Run ("back"));
		}
	}

	[Fact]
	public void EventsTabsShowGroupsTwoAndOne ()
	{
		using (var app = Open ("EventsActivity_v2", out var s)) {
			Assert.Contains ("tab activity ListEventsActivity_v2", s);
			Assert.Contains ("\"Jazz night\"", s);
			Assert.DoesNotContain ("Christmas market", s);
			app.Run ("item Tabs 1");
			s = app.Run ("wait");
			Assert.Contains ("\"Christmas market\"", s);
			Assert.DoesNotContain ("Jazz night", s);
			Selected (1, Id.events_view_tab_header_label);
			// In the events activity, tab 1 logs group 1 and tab 0 logs group 2, matching the
			// test's name.
			Assert.True (app.Logged ("operation=EventListSelected param1=1") != null);
			app.Run ("item Tabs 0");
			s = app.Run ("wait");
			Assert.Contains ("\"Jazz night\"", s);
			Selected (0, Id.events_view_tab_header_label);
			Assert.True (app.Logged ("operation=EventListSelected param1=2") != null);
			Assert.Contains ("activity WelcomeActivity", app.Run ("back"));
		}
	}

	[Fact]
	public void CategoryListOpensShopsSearchAndMap ()
	{
		using (var app = Open ("ShopActivity_v2", out var s)) {
			s = app.Run ("back");
			// Fashion's image is asked for (missing: its placeholder stays); Books has none: the placeholder is its background.
			Assert.Contains ("#itemImageView ImageView image=unione_mi_to_ge", s);
			Assert.Contains ("#itemImageView ImageView background=unione_mi_to_ge", s);
			// Row 2 is Books, so its list shows only Libreria Dante, and Cat2Selected logs 3 and
			// 32.
			s = app.Run ("item list1ListView_list1 2");
			Assert.Contains ("activity ListActivity2_v2", s);
			Assert.Contains ("action bar: \"Books\"", s);
			Assert.Contains ("\"Libreria Dante\"", s);
			Assert.DoesNotContain ("Boutique Elle", s);
			app.Run ("wait");
			Assert.True (app.Logged ("operation=Cat2Selected param1=3 param2=32") != null);
			app.Run ("back");
			// A query with no match stays on the category list and shows a toast; a query with a
			// match opens SearchActivity.
			Assert.Contains ("* toast: No results", app.Run ("search menu_action_search_list1 zzz"));
			s = app.Run ("search menu_action_search_list1 dress");
			Assert.Contains ("activity SearchActivity", s);
			Assert.Contains ("\"Boutique Elle\"", s);
			Assert.DoesNotContain ("Libreria Dante", s);
			app.Run ("back");
			s = app.Run ("menu menu_action_map_list1");
			Assert.Contains ("activity MapActivity_v4", s);
			Assert.Contains ("\"Libreria Dante\"", s);
			Assert.Contains ("\"Boutique Elle\"", s);
			// 500 ms outlasts the map's 400 ms camera fit before Back.
			app.Run ("wait 500");
			Assert.Contains ("tab activity ListActivity_v4", app.Run ("back"));
			// Up in the tab goes to the tab activity, which leaves.
			Assert.Contains ("activity WelcomeActivity", app.Run ("menu home"));
		}
	}

	[Fact]
	public void SearchResultsOpenDetailAndMap ()
	{
		using (var app = Open ("ShopActivity_v2", out var s)) {
			app.Run ("back");
			// "o" matches both shops, so the search lists each shop with its subcategory, and
			// Libreria Dante with its distance from the fix.
			app.Run ("search menu_action_search_list1 o");
			s = app.Run ("wait");
			Assert.Contains ("action bar: \"Search\"", s);
			Assert.Contains ("#titolo TextView \"Libreria Dante\"", s);
			Assert.Contains ("#sub_category_text TextView \"Books\"", s);
			Assert.Contains ("#distanza TextView \"195 m\"", s);
			Assert.Contains ("#sub_category_text TextView \"Fashion\"", s);
			Assert.Contains ("image=http://ws.example:8080/WebServices//images/draririx/shop/640/shop2.png", s);
			s = app.Run ("menu menu_map");
			Assert.Contains ("activity MapActivity_v4", s);
			Assert.Contains ("marker 1 m1 \"Boutique Elle\"", s);
			app.Run ("wait 500");
			app.Run ("back");
			// Row 2 of the results is Boutique Elle, so its detail opens; Back then steps through
			// SearchActivity to the tab.
			s = app.Run ("item ListView 2");
			Assert.Contains ("activity DetailActivity_v2", s);
			Assert.Contains ("action bar: \"Boutique Elle\"", s);
			app.Run ("wait");
			Assert.Contains ("activity SearchActivity", app.Run ("back"));
			Assert.Contains ("tab activity ListActivity_v4", app.Run ("back"));
		}
	}

	[Fact]
	public void EventListSplitsFiltersAndOpensDetailAndMap ()
	{
		using (var app = Open ("EventsActivity_v2", out var s)) {
			// Upcoming and started under the first header, ended under the second; unpublished and expired left out.
			Assert.Contains ("#titolo TextView \"Current events\"", s);
			Assert.Contains ("#label32 TextView \"599 m\"", s);
			Assert.Contains ("#titolo TextView \"Comedy week\"", s);
			// An event that has started is labelled "Now", and an ended one is labelled "Ended",
			// as the search result below shows.
			Assert.Contains ("#indirizzo TextView \"Now\"", s);
			Assert.Contains ("#titolo TextView \"Past events\"", s);
			Assert.DoesNotContain ("Secret concert", s);
			Assert.DoesNotContain ("Old play", s);
			// The search matches titles ("market") and keywords ("theatre").
			s = app.Run ("search menu_search market");
			Assert.Contains ("\"Antiques market\"", s);
			Assert.Contains ("#label31 TextView \"Ended\"", s);
			Assert.DoesNotContain ("Current events", s);
			app.Run ("wait");
			Assert.True (app.Logged ("operation=Search param1=market") != null);
			s = app.Run ("search menu_search theatre");
			Assert.Contains ("\"Comedy week\"", s);
			Assert.DoesNotContain ("Antiques market", s);
			s = app.Run ("search menu_search zzz");
			Assert.Contains ("* toast: No results", s);
			// A query with no match keeps the current list and shows a toast.
			Assert.Contains ("\"Jazz night\"", s);
			s = app.Run ("menu menu_show_map");
			Assert.Contains ("activity MapActivity_v4", s);
			Assert.Contains ("\"Jazz night\"", s);
			Assert.Contains ("\"Antiques market\"", s);
			app.Run ("wait 500");
			app.Run ("back");
			// Tapping row 1 leaves the tab activity in front, while row 3 opens Comedy week's
			// detail.
			Assert.Contains ("tab activity ListEventsActivity_v2", app.Run ("item listEventsListView 1"));
			s = app.Run ("item listEventsListView 3");
			Assert.Contains ("activity DetailEventActivity_v2", s);
			Assert.Contains ("action bar: \"Comedy week\"", s);
		}
	}
}
