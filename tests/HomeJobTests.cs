/*
 * Drives the real activities through AppSession, one session per using block. Each session has its
 * own server, data folder and statics, and is optionally seeded by Data with the sample data plus
 * extra SQL. Each step is a device command such as item, drag, menu, back, wait or start. The test
 * then asserts on the screen text it returns, on the activity stack and on the usage-log lines the
 * server received. Logged polls those lines, because the app sends them from a worker thread.
 */
using System;
using System.IO;
using System.Linq;
using Android.Host;
using Xunit;

// Jobs of Home (grid, banner strip, sliding panel, menu), Welcome and Credits, run with the device's commands.
public class HomeJobTests
{
	// Home under Welcome: Back closes Welcome.
	static string Home (AppSession app) { app.Start (); return app.Run ("back"); }


	// The sample data with extra SQL after it.
	internal static string Data (string sql)
	{
		var f = Path.Combine (Path.GetTempPath (), "home-data-" + Guid.NewGuid ().ToString ("N") + ".sql");
		// The extra SQL runs after the sample inserts, so it can delete or change seeded rows; the
		// result goes to a new temp file.
		File.WriteAllText (f, File.ReadAllText (GaldaLioServer.Server.Find ("stubs/Server/sample-data.sql")) + "\n" + sql);
		return f;
	}

	[Fact]
	public void TileOpensTheFirstShopOfItsCategoryOrItsDirectLink ()
	{
		using (var app = new AppSession ()) {
			// The closed grid shows eight tiles.
			Assert.Contains ("#gridview GridView rows=8", Home (app));
			app.Run ("item gridview 0");
			var screen = app.Run ("wait");
			Assert.Contains ("activity DetailActivity_v2", screen);
			Assert.Contains ("action bar: \"Pizzeria Roma\"", screen);
			app.Run ("back");
			// Tile 7 has a direct link: the browser opens at once, as the item command's own
			// output shows.
			screen = app.Run ("item gridview 7");
			Assert.Contains ("opened by another app (browser): http://www.deals.example/offers", screen);
			app.Run ("wait");
			// Both tiles log their selection.
			Assert.True (app.Logged ("operation=Cat1Selected param1=1 ") != null && app.Logged ("operation=Cat2Selected param1=1 param2= ") != null);
			Assert.True (app.Logged ("operation=Cat1Selected param1=8 ") != null);
		}
	}

	[Fact]
	public void BannerCellOpensItsOnlyShopOrTheListOfShops ()
	{
		using (var app = new AppSession ()) {
			Assert.Contains ("#pager_closed MyViewPager page=0/20000", Home (app));
			// Cell 0 has a single shop and opens its detail; cell 1 has two and opens the shop
			// list.
			app.Run ("item grid_subcategories 0");
			Assert.Contains ("action bar: \"Outlet Summer\"", app.Run ("wait"));
			app.Run ("back");
			app.Run ("item grid_subcategories 1");
			var screen = app.Run ("wait");
			Assert.Contains ("activity ListActivity2_v2", screen);
			Assert.Contains ("action bar: \"Two shops\"", screen);
			Assert.True (app.Logged ("operation=Cat2Selected param1=7 param2=72 ") != null);
		}
	}

	[Fact]
	public void PanelOpensByDragUpOverTheStripAndClosesWithTheMapItem ()
	{
		using (var app = new AppSession ()) {
			Assert.Contains ("icons: nearme_icon", Home (app));
			// A drag upward, starting over the strip.
			var screen = app.Run ("drag 540 1800 540 600");
			Assert.Contains ("#linear_layout_closed_grid_view LinearLayout (gone)", screen);
			Assert.Contains ("#gridViewOpened GridView rows=4", screen);
			Assert.Contains ("icons: close_icon", screen);
			// Expanded, the panel takes no touch (TouchEnabled = false): a drag down leaves it open.
			Assert.Contains ("icons: close_icon", app.Run ("drag 540 600 540 1800"));
			// action_map closes the expanded panel and brings the strip back without leaving Home.
			screen = app.Run ("menu action_map");
			Assert.Contains ("#pager_closed MyViewPager", screen);
			Assert.Contains ("icons: nearme_icon", screen);
			Assert.Equal ("HomeActivity_v9", AppHost.Current.GetType ().Name);
		}
	}

	[Fact]
	public void MenuOpensCreditsUpReloadsAndBackAsksTwiceToLeave ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			var home = AppHost.Current;
			// On Home, the action_map menu item opens Credits.
			Assert.Contains ("activity CreditsActivity", app.Run ("menu action_map"));
			app.Run ("back");
			app.Run ("menu home");
			// The home item reloads: the data is downloaded again, a second DbDownload is logged,
			// and a new Home instance sits under a new Welcome.
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", app.Run ("wait"));
			Assert.Equal (2, app.Server.Logs.Count (l => l.StartsWith ("operation=DbDownload")));
			Assert.NotSame (home, AppHost.Stack [0]);
			app.Run ("back");
			app.Run ("drag 540 1800 540 600");
			// Back first closes the open panel; the next Back only shows the toast, and the one
			// after it leaves the app.
			Assert.Contains ("#pager_closed", app.Run ("back"));
			Assert.Contains ("* toast: Press back again to exit", app.Run ("back"));
			Assert.Contains ("(home screen: no activity of the app)", app.Run ("back"));
		}
	}

	[Fact]
	public void WelcomeShowsLogoAndFooterInfoAndGoesBack ()
	{
		using (var app = new AppSession ()) {
			var screen = app.Start ();
			Assert.Contains ("#imageView1 ImageView image=logo", screen);
			// The search starts at #footer, so the logo image can't match.
			Assert.Contains ("ImageView image=info", screen.Substring (screen.IndexOf ("#footer")));
			Assert.Contains ("menu: menu_item_map", screen);
			// Opening Welcome logs CreditsSelected.
			Assert.True (app.Logged ("operation=CreditsSelected") != null);
			// The menu item closes Welcome and leaves Home.
			Assert.Contains ("[stack: HomeActivity_v9]", app.Run ("menu menu_item_map"));
			Assert.Contains ("[stack: HomeActivity_v9 > WelcomeActivity]", app.Run ("start WelcomeActivity"));
			// A tap on the footer's info icon.
			Assert.Contains ("[stack: HomeActivity_v9]", app.Run ("drag 60 1850 60 1850"));
		}
	}

	[Fact]
	public void CreditsListsTheRowsAndOpensTheirLinks ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			var screen = app.Run ("menu action_map");
			Assert.Contains ("#listaPunti ListView rows=10", screen);
			// Row [1] is the first title row, under the header.
			Assert.Contains ("[1] #custom_container LinearLayout\n        #testoTextView TextView \"Realized by\"", screen);
			Assert.Contains ("#imageView ImageView image=credit_programmatore_software_lade", screen);
			// Positions count the header: 1, 3 and 7 are the title rows, 2 the first logo, 6 the last of the second section.
			Assert.Contains ("opened by another app (browser): https://audiobook-publisher.example/", app.Run ("item listaPunti 6"));
			app.Run ("back");
			Assert.Contains ("opened by another app (browser): http://www.arts-foundation.example/", app.Run ("item listaPunti 2"));
			app.Run ("back");
			// A title row opens no link.
			Assert.DoesNotContain ("opened by another app", app.Run ("item listaPunti 3"));
			Assert.Contains ("activity HomeActivity_v9", app.Run ("menu action_refresh"));
		}
	}

	// The strip advances one page every 4 s; a cell is found by page (CurrentItem % pages) * 3 + cell.
	[Fact]
	public void StripAdvancesAndCellsOfLaterPagesOpenTheirShop ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			// After 5 s, one 4 s step has passed, so the pager is on page 1.
			var screen = app.Run ("wait 5000");
			Assert.Contains ("#pager_closed MyViewPager page=1/20000", screen);
			Assert.Contains ("#text TextView \"Gift cards\"", screen);
			// On page 1, cell 0 is the first banner cell of that page.
			app.Run ("item grid_subcategories 0");
			// One shop whose direct link is not of type "B": its detail, not the browser.
			Assert.Contains ("action bar: \"Gift Shop\"", app.Run ("wait"));
		}
	}

	// A tile whose category has no shop opens nothing and hides the HUD; three banner cells fill one page, as eight
	// fill one page of the opened pager.
	[Fact]
	public void EmptyTileOpensNothingAndFullPagesMakeNoEmptyOne ()
	{
		// This removes every shop of tile 0's category and deletes category 73, which also changes
		// the strip's page count.
		using (var app = new AppSession (Data ("DELETE FROM com_partner_shop_mobile WHERE id_gruppo = '1'; DELETE FROM com_partner_shop_category WHERE id = '73';"))) {
			Assert.Contains ("#pager_closed MyViewPager page=0/10000", Home (app));
			app.Run ("item gridview 0");
			var screen = app.Run ("wait");
			Assert.Contains ("activity HomeActivity_v9", screen);
			Assert.DoesNotContain ("hud", screen);
			Assert.DoesNotContain ("crash", screen);
		}
		var eight = Enumerable.Range (0, 8).Select (i => new TaltaDex.Com_partner_shop_category ()).ToList ();
		// Eight categories fill exactly one page, so no empty second page is added.
		Assert.Equal (1, new GaldaLio.HomePagerAdapterOpened (null, 10, 10, eight).Count);
	}

	[Fact]
	public void DirectLinkWithSchemeOpensAsItIsAndNoBannerHidesThePanel ()
	{
		// Type B makes shop 113's direct link open as written.
		using (var app = new AppSession (Data ("UPDATE com_partner_shop_mobile SET direct_link_type = 'B' WHERE id = '113';"))) {
			Home (app);
			app.Run ("drag 540 1800 540 600");
			// The "\n" checks that the URL ends there, with nothing appended to it.
			Assert.Contains ("opened by another app (browser): https://gift.example\n", app.Run ("item gridViewOpened 3"));
		}
		// Removing every category with category_id 7 leaves the strip without cells: it isn't
		// shown and the bottom bar height is 0.
		using (var app = new AppSession (Data ("DELETE FROM com_partner_shop_category WHERE category_id = 7;"))) {
			var screen = Home (app);
			Assert.DoesNotContain ("#pager_closed", screen);
			Assert.Equal (0, ((GaldaLio.HomeActivity_v9) AppHost.Current).bottombarheight);
		}
	}
}
