/*
 * Drives the app through AppSession's text commands and checks the returned screen dumps, the
 * current activity's class name and the server's log. Each test owns its session in a using block,
 * so no state is carried from one test to the next. Home must run before List or Detail, because
 * those helpers tap grids that exist only on the home screen. The tests cover list rows,
 * distances, search, the map, detail rows, and the dialogs behind the detail buttons that hand off
 * to other apps.
 */
using System;
using System.IO;
using System.Linq;
using Android.Host;
using Xunit;

// Jobs of the shop list (ListActivity2_v2, ListAdapter2_v2) and the shop detail (DetailActivity_v2), run with the device's commands.
public class ShopJobTests
{
	// Home under Welcome: Back closes Welcome.
	static string Home (AppSession app) { app.Start (); return app.Run ("back"); }


	/// <summary>
	/// Compared with activity class names to check where Back or Up landed; it reads the live
	/// activity, so it must be called after the command that navigates.
	/// </summary>
	static string Current => AppHost.Current.GetType ().Name;

	// The banner cell "Two shops": Shop One (image, coordinates) and Shop Two (no image, keyword "gadgets").
	static string List (AppSession app) { app.Run ("item grid_subcategories 1"); app.Run ("wait"); return app.Run ("wait"); }

	// Opens the detail of the first shop of home tile n.
	static string Detail (AppSession app, int n) { app.Run ("item gridview " + n); return app.Run ("wait"); }

	[Fact]
	public void ListShowsRowsWithDistanceSearchesAndOpensMapAndDetail ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			// The fix is set before the list opens, so the rows are built with distances.
			app.Run ("gps 43.76807 11.25691");
			var screen = List (app);
			Assert.Contains ("#listView ListView rows=4", screen);
			Assert.Contains ("immagine ImageView image=http://ws.example:8080/WebServices//images/draririx/shop/640/shop1.png", screen);
			Assert.Contains ("#list_adapter2_mobile_image_v2_label31 TextView \"Via Uno 10\"", screen);
			// This row and the next show the two distance formats: metres below a kilometre, and
			// kilometres with two decimals above one.
			Assert.Contains ("#list_adapter2_mobile_image_v2_label32 TextView \"950 m\"", screen);
			Assert.Contains ("#list_adapter2_mobile_noimage_v2_titolo TextView \"Shop Two\"", screen);
			Assert.Contains ("#list_adapter2_mobile_image_v2_labe32 TextView \"1.09 Km\"", screen);
			Assert.Contains ("action_gotomap \"Map\"", screen);
			// Keyword hit, then Back collapses the search and restores the list.
			screen = app.Run ("search action_search GADGET");
			Assert.Contains ("rows=3", screen);
			Assert.DoesNotContain ("Shop One", screen);
			Assert.Contains ("rows=4", app.Run ("back"));
			// A query with no match leaves the full list in place and shows a toast instead.
			screen = app.Run ("search action_search zzz");
			Assert.Contains ("* toast: No results", screen);
			Assert.Contains ("rows=4", screen);
			// The trailing space after each query keeps the pattern from matching a longer param1
			// value.
			Assert.True (app.Logged ("operation=Search param1=GADGET ") != null && app.Logged ("operation=Search param1=zzz ") != null);
			screen = app.Run ("menu action_gotomap");
			Assert.Contains ("activity MapActivity_v4", screen);
			Assert.Contains ("\"Shop One\" \"Via Uno 10\" at 43.775,11.25", screen);
			// The map fits its camera 400 ms after opening (viewAllPins).
			app.Run ("wait 600");
			app.Run ("back");
			screen = app.Run ("item listView 2");
			Assert.Contains ("activity DetailActivity_v2", screen);
			Assert.Contains ("action bar: \"Shop Two\"", screen);
			app.Run ("back");
			Assert.Equal ("ListActivity2_v2", Current);
			// Up from the list goes straight to the home activity.
			app.Run ("menu home");
			Assert.Equal ("HomeActivity_v9", Current);
		}
	}

	[Fact]
	public void SearchFocusedRowTapOrUpOnlyCollapses ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			List (app);
			// The search view must be expanded before the row tap, so the tap meets an open
			// search.
			Assert.Contains ("(expanded)", app.Run ("menu action_search"));
			// With the search expanded, a row tap only collapses it; no detail opens, as the next
			// assertion shows.
			var screen = app.Run ("item listView 1");
			Assert.DoesNotContain ("(expanded)", screen);
			Assert.Equal ("ListActivity2_v2", Current);
			app.Run ("search action_search one");
			// Up after a search restores all 4 rows and stays on the list, so it too only
			// collapses the search.
			Assert.Contains ("rows=4", app.Run ("menu home"));
			Assert.Equal ("ListActivity2_v2", Current);
		}
	}

	// Shops without coordinates: no distance after a fix, no map item.
	[Fact]
	public void ListWithoutCoordinatesHasNoDistanceNorMapItem ()
	{
		// A new GUID in the name keeps concurrent runs from sharing the file.
		var data = Path.Combine (Path.GetTempPath (), "shop-data-" + Guid.NewGuid ().ToString ("N") + ".sql");
		// Adds two shops whose latitude and longitude are 0, one with an address and one with
		// none, to the sample data; AppSession then loads this file in place of the default.
		File.WriteAllText (data, File.ReadAllText (GaldaLioServer.Server.Find ("stubs/Server/sample-data.sql")) + "\nINSERT INTO com_partner_shop_mobile (id, id_gruppo, id_subgruppo, rag_soc, sarch_key, indirizzo, citta, telefono, cell, email, web, facebook, twitter, orari, info, img1, latitude, longitude, direct_link, direct_link_type) VALUES "
			+ "('120', '7', '73', 'Plain A', '', 'Via A', '', '', '', '', '', '', '', '', '', '', 0, 0, '', ''), ('121', '7', '73', 'Plain B', '', '', '', '', '', '', '', '', '', '', '', '', 0, 0, '', '');");
		using (var app = new AppSession (data)) {
			Home (app);
			app.Run ("gps 43.77 11.25");
			// Tile 2 opens the list that holds the added shops, since Plain A's address appears in
			// it.
			app.Run ("item grid_subcategories 2");
			var screen = app.Run ("wait");
			Assert.Contains ("activity ListActivity2_v2", screen);
			Assert.Contains ("#list_adapter2_mobile_image_v2_labe31 TextView \"Via A\"", screen);
			Assert.DoesNotContain ("action_gotomap", screen);
			// Any distance in metres would end in " m" followed by a quote, so no row shows a
			// distance even though a fix is set.
			Assert.DoesNotContain (" m\"", screen);
			// Plain B has neither address nor distance: its strip is hidden.
			Assert.Contains ("#list_adapter2_mobile_image_v2_parteinferiore2 RelativeLayout (gone)", screen);
		}
	}

	[Fact]
	public void DetailShowsTheShopAndItsButtonsOpenOtherApps ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			var screen = Detail (app, 0);
			Assert.Contains ("action bar: \"Pizzeria Roma\"", screen);
			// Address and city are joined by " - " in one label.
			Assert.Contains ("#dettaglio_orari TextView \"Via Roma 1 - Firenze\"", screen);
			Assert.Contains ("#body_text_value_1 TextView \"3331111111\"", screen);
			Assert.Contains ("#body_text_value_4 TextView \"@pizzeriaroma\"", screen);
			Assert.Contains ("#detailscreen_immagine_top ImageView image=http://ws.example:8080/WebServices//images/draririx/shop/640/shop1.png", screen);
			Assert.Contains ("#body_text_infowebview WebView data=\"<style>", screen);
			// The header image is 640:390 of the screen's width.
			int height = 0;
			// The layout height is read on the UI thread, because views are touched only there.
			AppHost.RunOnUi (() => height = AppHost.Current.FindViewById<Android.Widget.ImageView> (GaldaLio.Resource.Id.detailscreen_immagine_top).LayoutParameters.Height);
			// With a 1080 px wide screen: 1080 * 390 = 421200, and integer division by 640 gives
			// 658.
			Assert.Equal (1080 * 390 / 640, height);
			// Each step is a button tap, the dialog answer, and the start of the hand-off line
			// that the answer must produce. Dialog 1 picks the first number, and the social
			// button's choices 0 and 1 open the two social profiles.
			string[][] steps = {
				new [] { "tap body_button0", "dialog OK", "browser): http://maps.google.com/?daddr=43.7712,11.2538&mode=d" },
				new [] { "tap body_button1", "dialog 1", "dialer): tel:3331111111" },
				new [] { "tap body_button2", "dialog OK", "browser): http://www.roma.example" },
				new [] { "tap body_button3", "dialog OK", "mail): mailto:info@roma.example" },
				new [] { "tap body_button4", "dialog 0", "browser): https://www.facebook.com/pizzeriaroma" },
				new [] { "tap body_button4", "dialog 1", "browser): https://twitter.com/pizzeriaroma" },
			};
			foreach (var s in steps) {
				Assert.Contains ("dialog: ", app.Run (s [0]));
				Assert.Contains ("* opened by another app (" + s [2], app.Run (s [1]));
				// Back returns from the other app to the detail, so the next step starts on the
				// same screen.
				app.Run ("back");
			}
			// MyWebViewClient sends links to the browser, adding http:// where missing.
			Assert.Contains ("(browser): http://www.roma.example/menu", app.Run ("link body_text_infowebview http://www.roma.example/menu"));
			app.Run ("back");
			Assert.Contains ("(browser): http://www.roma.example/orari", app.Run ("link body_text_webview www.roma.example/orari"));
			app.Run ("back");
			Assert.Equal ("DetailActivity_v2", Current);
			// Each of the four operations must be logged with param1=101 for this shop.
			foreach (var op in new [] { "StoreSelected", "StoreCall", "StoreEmail", "StoreSocial" })
				Assert.True (app.Logged ("operation=" + op + " param1=101 ") != null, op);
			app.Run ("back");
			Assert.Equal ("HomeActivity_v9", Current);
		}
	}

	// Taxi: two numbers, no coordinates, image or address; Hotel: one number, an image that fails, no e-mail nor social.
	[Fact]
	public void DetailHidesEmptyRowsAndDisablesButtonsWithoutData ()
	{
		using (var app = new AppSession ()) {
			Home (app);
			var screen = Detail (app, 5);
			Assert.Contains ("action bar: \"Taxi Firenze\"", screen);
			// With no image, the whole image block is gone, not just the picture.
			Assert.Contains ("#detailscreen_image_background_layout LinearLayout (gone)", screen);
			// With no address, the label holds only the city, with no separator.
			Assert.Contains ("#dettaglio_orari TextView \"Firenze\"", screen);
			Assert.Contains ("#body_text_row_2 LinearLayout (gone)", screen);
			Assert.Contains ("#body_text_webview_layout LinearLayout (gone)", screen);
			// With no coordinates, the directions button opens no dialog.
			Assert.DoesNotContain ("dialog:", app.Run ("tap body_button0"));
			screen = app.Run ("tap body_button1");
			// Two numbers give a list of calls plus Cancel; choice 2 cancels and leaves no dialog
			// open.
			Assert.Contains ("[1] Call 3334242424", screen);
			Assert.Contains ("[2] Cancel", screen);
			app.Run ("dialog 2");
			Assert.Null (AppHost.Dialog);
			app.Run ("back");
			screen = Detail (app, 1);
			Assert.Contains ("action bar: \"Hotel Centrale\"", screen);
			// When the image fails to load, the splash icon is shown in its place.
			Assert.Contains ("#detailscreen_immagine_top ImageView image=icon_splash", screen);
			Assert.Contains ("#body_text_row_1 LinearLayout (gone)", screen);
			Assert.Contains ("#body_text_row_4 LinearLayout (gone)", screen);
			Assert.Contains ("#body_text_label_layout_0 LinearLayout (gone)", screen);
			// With one number, the call asks for confirmation instead of offering a list.
			Assert.Contains ("Do you want to call 055333333?", app.Run ("tap body_button1"));
			Assert.Contains ("(dialer): tel:055333333", app.Run ("dialog OK"));
			app.Run ("back");
			// Both screens are joined, because the browser hand-off appears only after OK.
			Assert.Contains ("(browser): http://hotel.example", (app.Run ("tap body_button2") + app.Run ("dialog OK")));
			app.Run ("back");
			// With no e-mail and no social data, both buttons open nothing.
			Assert.DoesNotContain ("dialog:", app.Run ("tap body_button3") + app.Run ("tap body_button4"));
		}
	}
}
