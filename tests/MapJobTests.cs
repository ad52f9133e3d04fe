using System.Linq;
using Android.App;
using Android.Graphics;
using Android.Host;
using Android.Widget;
using Xunit;

// Jobs of the map and the event detail (jobs.md S7, S8, J08): MapActivity_v4 from the shop list of Home's banner cell with
// two shops, from the pinmark filter, from an event detail; DetailEventActivity_v2 from the map and from a push.
public class MapJobTests
{


	// Home's banner cell "Two shops" (it opens its list from a worker thread), the list's map item.
	static string ShopListMap (AppSession app)
	{
		app.Start ();
		app.Run ("back");
		app.Run ("item grid_subcategories 1");
		app.Run ("wait");
		return app.Run ("menu action_gotomap");
	}

	// The camera moves 400 ms after the map is ready.
	static string OpenMap (AppSession app)
	{
		var s = ShopListMap (app);
		// The pinmark item is there only when the category list was loaded before the menu was built (J49): else reopen.
		// (Leaving a map before its camera moved makes viewAllPins fail on the dropped map, so the first one waits too.)
		if (!s.Contains ("showOptionsPinmarks")) { app.Run ("wait 600"); app.Run ("back"); app.Run ("wait"); app.Run ("menu action_gotomap"); }
		return app.Run ("wait 600");
	}

	// An event's detail, from a push in front (J06a).
	static string OpenEvent (AppSession app, string id)
	{
		app.Start ();
		app.Run ("back");
		app.Run ("push alert=News params=E:" + id);
		app.Run ("wait");
		app.Run ("dialog See");
		return app.Run ("wait");
	}

	[Fact]
	public void MapShowsTheShopsFitsThemAndTheUserAndOffersDetailAndDirections ()
	{
		using (var app = new AppSession ()) {
			app.Run ("gps 43.80 11.30");
			var s = OpenMap (app);
			Assert.Contains ("marker 0 m0 \"Shop One\" \"Via Uno 10\" at 43.775,11.25", s);
			Assert.Contains ("marker 1 m1 \"Shop Two\" \"Via Due 11\" at 43.776,11.249", s);
			Assert.Contains ("map type 1, my location on, camera 43.7875,11.2745 bounds 43.775,11.249..43.8,11.3", s);
			app.Run ("wait");
			Assert.True (app.Logged ("operation=MapSelected") != null);
			Assert.Contains ("[info window]", app.Run ("marker 1").Split ('\n').Single (l => l.Contains ("Shop Two")));
			s = app.Run ("infowindow 1");
			Assert.Contains ("dialog: What do you want to do?\n  [0] Details\n  [1] Directions", s);
			Assert.Contains ("dialog: Directions\n  [0] By car\n  [1] On foot", app.Run ("dialog Directions"));
			Assert.Contains ("opened by another app (browser): http://maps.google.com/maps?daddr=43.776,11.249&mode=walking", app.Run ("dialog 1"));
			app.Run ("back");
			app.Run ("infowindow 1");
			s = app.Run ("dialog Details");
			Assert.Contains ("MapActivity_v4 > DetailActivity_v2", s);
			Assert.Contains ("\"Shop Two\"", s);
			app.Run ("back");
			foreach (var t in new [] { "1 4", "2 2", "3 3", "0 1" }) {
				app.Run ("menu showOptionsMapType");
				Assert.Contains ("map type " + t.Split (' ') [1] + ",", app.Run ("dialog " + t.Split (' ') [0]));
			}
		}
	}

	static TextView Row (int n)
	{
		TextView t = null;
		AppHost.RunOnUi (() => {
			var d = (AlertDialog) AppHost.Dialog;
			t = d.adapter.GetView (n, null, d.ListView).FindViewById<TextView> (Android.Resource.Id.Text1);
		});
		return t;
	}

	[Fact]
	public void PinmarkFilterRedrawsThePinsOfTheChosenCategoryOrToasts ()
	{
		using (var app = new AppSession ()) {
			OpenMap (app);
			var s = app.Run ("menu showOptionsPinmarks");
			Assert.Contains ("dialog: Show on the map\n  [0] Restaurants\n  [1] Pizzerias\n  [2] Trattorias\n  [3] Hotels", s);
			Assert.Contains ("  [10] Events\n  [11] Music\n  [12] Theatre\n  [13] Markets\n  [14] Transport", s);
			// A category row takes the configured colour, a subcategory row is black; nothing chosen yet, nothing bold.
			Assert.Equal (Color.ParseColor ("#263238"), Row (5).TextColor);
			Assert.Equal (Color.Black, Row (7).TextColor);
			Assert.Equal (TypefaceStyle.Normal, Row (7).Style);
			app.Run ("dialog Books");
			s = app.Run ("wait 600");
			Assert.Contains ("marker 0 m2 \"Libreria Dante\" \"Via Dante 5\" icon mappinarrowoff at 43.769,11.257", s);
			Assert.DoesNotContain ("Shop One", s);
			app.Run ("menu showOptionsPinmarks");
			Assert.Equal (TypefaceStyle.Bold, Row (7).Style);
			Assert.Equal (TypefaceStyle.Normal, Row (5).Style);
			app.Run ("dialog Museums");
			Assert.Contains ("\"Museo Civico\" \"Piazza Signoria 6\" icon mappinsquare", app.Run ("wait 600"));
			// No shops there: a toast, the pins stay.
			app.Run ("menu showOptionsPinmarks");
			s = app.Run ("dialog No shops");
			Assert.Contains ("* toast: Nothing to show on the map", s);
			Assert.Contains ("\"Museo Civico\"", s);
			// No located theatre event either: the pins left keep their category and open their own detail.
			app.Run ("menu showOptionsPinmarks");
			Assert.Contains ("* toast: Nothing to show on the map", app.Run ("dialog Theatre") + app.Run ("wait"));
			app.Run ("marker 0");
			app.Run ("infowindow 0");
			Assert.Contains ("action bar: \"Museo Civico\"", app.Run ("dialog Details") + app.Run ("wait"));
			app.Run ("back");
			// The events category: its published, not ended events; a tap on the info window opens the event detail.
			app.Run ("menu showOptionsPinmarks");
			app.Run ("dialog Events");
			s = app.Run ("wait 600");
			Assert.Contains ("\"Jazz night\" \"Piazza Santa Croce\" icon mappincalendar", s);
			Assert.Contains ("\"Christmas market\"", s);
			Assert.DoesNotContain ("Secret concert", s);
			Assert.DoesNotContain ("Museo Civico", s);
			app.Run ("marker 0");
			app.Run ("infowindow 0");
			s = app.Run ("dialog Details");
			Assert.Contains ("MapActivity_v4 > DetailEventActivity_v2", s);
			Assert.Contains ("#body1title TextView \"Jazz night\"", s);
			// Opened from the map: its map button does nothing.
			Assert.DoesNotContain ("dialog:", app.Run ("tap bodybutton0"));
			Assert.Contains ("activity MapActivity_v4", app.Run ("back"));
			// Started again, the app updates its database and builds the category list anew, without repeating it.
			OpenMap (app);
			s = app.Run ("menu showOptionsPinmarks");
			Assert.Contains ("  [22] Online", s);
			Assert.DoesNotContain ("[23]", s);
		}
	}

	[Fact]
	public void GpsOffPromptsOnceWithItsSettingsButton ()
	{
		using (var app = new AppSession ()) {
			try {
				app.Run ("gps off");
				var s = ShopListMap (app);
				Assert.Contains ("dialog: Location\n  Turn on the location services to see where you are.\n  [0] Cancel\n  [1] Settings", s);
				Assert.Contains ("opened by another app (settings): android.settings.LOCATION_SOURCE_SETTINGS", app.Run ("dialog Settings"));
				app.Run ("back");
				app.Run ("back");
				s = app.Run ("menu action_gotomap");
				Assert.Contains ("activity MapActivity_v4", s);
				Assert.DoesNotContain ("dialog: Location", s);
			} finally {
				app.Run ("gps on");
			}
		}
	}

	[Fact]
	public void EventDetailShowsTheEventAndItsButtonsWork ()
	{
		using (var app = new AppSession ()) {
			var s = OpenEvent (app, "1");
			Assert.Contains ("action bar: \"Jazz night\"", s);
			Assert.Contains ("#immagine_top ImageView image=http://ws.example:8080/WebServices//images/draririx/shop/640/event1.png", s);
			Assert.Contains ("#body1address TextView \"Piazza Santa Croce - Firenze\"", s);
			Assert.Contains ("#go_number2_number TextView \"3331010101\"", s);
			Assert.Contains ("#go_mail1_email TextView \"jazz@events.example\"", s);
			Assert.Contains ("#go_website1_website TextView \"www.jazz.example\"", s);
			Assert.Contains ("#go_twitter1_twitter TextView \"@jazznight\"", s);
			Assert.Contains ("#date3_content TextView \"From ", s);
			Assert.Contains ("#content_1 WebView data=\"<style>", s);
			// The top image is 640:390 of the screen's width.
			int height = 0;
			AppHost.RunOnUi (() => height = AppHost.Current.FindViewById<ImageView> (GaldaLio.Resource.Id.immagine_top).LayoutParameters.Height);
			Assert.Equal (1080 * 390 / 640, height);
			app.Run ("tap bodybutton1");
			Assert.Contains ("opened by another app (dialer): tel:055101010", app.Run ("dialog 0"));
			app.Run ("back");
			app.Run ("tap bodybutton2");
			Assert.Contains ("opened by another app (browser): http://www.jazz.example", app.Run ("dialog OK"));
			app.Run ("back");
			app.Run ("tap bodybutton3");
			Assert.Contains ("opened by another app (mail): mailto:jazz@events.example", app.Run ("dialog OK"));
			app.Run ("back");
			app.Run ("tap bodybutton4");
			Assert.Contains ("opened by another app (browser): https://twitter.com/jazznight", app.Run ("dialog Twitter"));
			app.Run ("back");
			Assert.Contains ("opened by another app (browser): http://www.jazz.example/tickets", app.Run ("link content_1 http://www.jazz.example/tickets"));
			app.Run ("back");
			// The map button: the map with this event; its own pin has no detail, only directions.
			app.Run ("tap bodybutton0");
			s = app.Run ("dialog OK");
			Assert.Contains ("DetailEventActivity_v2 > MapActivity_v4", s);
			Assert.Contains ("marker 0 m0 \"Jazz night\" \"Piazza Santa Croce\" icon mappincalendar at 43.7686,11.2622", s);
			app.Run ("wait 600");
			app.Run ("marker 0");
			Assert.Contains ("dialog: No details available\n  [0] Cancel\n  [1] OK", app.Run ("infowindow 0"));
			Assert.Contains ("dialog: Directions", app.Run ("dialog OK"));
			app.Run ("back");
			Assert.Contains ("activity DetailEventActivity_v2", app.Run ("back"));
			app.Run ("wait");
			foreach (var op in new [] { "EventSelected param1=1", "EventCall param1=1", "EventEmail param1=1", "EventSocial param1=1", "MapSelected" })
				Assert.True (app.Logged ("operation=" + op) != null, op);
		}
	}

	[Fact]
	public void EventWithACityAndNoAddressShowsTheCityAndItsHtmlWhole ()
	{
		var data = HomeJobTests.Data ("UPDATE com_partner_event_mobile SET address = '', content_1 = '<p>50% off at stand #2</p>' WHERE id = 1;");
		using (var app = new AppSession (data)) {
			Assert.Contains ("#body1address TextView \"Firenze\"", OpenEvent (app, "1"));
			string html = null;
			AppHost.RunOnUi (() => html = AppHost.Current.FindViewById<Android.Webkit.WebView> (GaldaLio.Resource.Id.content_1).Data);
			Assert.EndsWith ("</style><p>50% off at stand #2</p>", html);
		}
	}

	[Fact]
	public void EventWithoutCoordinatesOrContactsHasItsButtonsOffAndAnImagelessOneAnOffPin ()
	{
		using (var app = new AppSession ()) {
			var s = OpenEvent (app, "2");
			Assert.Contains ("#immagine_top_container LinearLayout (gone)", s);
			Assert.Contains ("#go_number1 LinearLayout (gone)", s);
			Assert.Contains ("#body2 LinearLayout (gone)", s);
			foreach (var b in new [] { "0", "1", "2", "3", "4" })
				Assert.DoesNotContain ("dialog:", app.Run ("tap bodybutton" + b));
			app.Run ("back");
			app.Run ("wait");
			app.Run ("push alert=News params=E:4");
			app.Run ("wait");
			app.Run ("dialog See");
			app.Run ("wait");
			app.Run ("tap bodybutton0");
			Assert.Contains ("\"Secret concert\" \"Via Nascosta 4\" icon mappincalendaroff", app.Run ("dialog OK"));
		}
	}
}
