/*
 * Shows the detail screen for one shop record and turns its contact fields into actions. OnCreate
 * reads the record from the launching intent's "data" extra, first as a key into the singleton's
 * stored objects and then as JSON. It then fills the header image, address, contact rows and two
 * HTML web views, and wires up five action buttons. Each button handler shows an AlertDialog that
 * hands off to showMap, Call, getOpenFacebookIntent or getOpenTwitterIntent, and each of these
 * launches an external intent. The dettaglio field is shared by all of these steps. Image loading
 * reports back through OnLoaded or SKDownloadTaskCompleted, and both hide the progress bar.
 */
using System;
using System.Globalization;
using System.Text;
using System.IO;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;
using Android.OS;
using Android.Webkit;
using Android.Views;
using Android.Text;
using Android.Text.Style;

using Newtonsoft.Json;

using AppVociiOS;
using TaltaDex;
using TaltaDex.UI;
using SymeNia;
using Koush;

using Refractored.PagerSlidingTabStrip;

using Uri = Android.Net.Uri;

namespace GaldaLio
{
	/// <summary>
	/// Registered as a portrait-only activity with the custom action bar theme, so the layout never
	/// has to handle a landscape width.
	/// </summary>
	[Activity (Label = "Dettaglio", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionBarTheme")]			
	public class DetailActivity_v2 : AppVociBaseActivity, SKDownloadTaskDelegate, IUrlImageViewCallback
	{
		/// <summary>
		/// Cached references to the app-wide singleton and the localizer. Every handler reads its
		/// strings, configuration and logger through these.
		/// </summary>
		AppVociSingleton singleton = AppVociSingleton.Instance;
		SKLocalization loc = SKLocalization.Instance;

		/// <summary>
		/// The shop record on screen. It is assigned in OnCreate and read by every click handler
		/// and by the launch helpers, so those handlers depend on OnCreate having already run.
		/// </summary>
		public Com_partner_shop_mobile dettaglio;
		SKDownloadScheduler downloadScheduler = new SKDownloadScheduler();



		protected override void OnResume()
		{
			// The progress HUD is one shared instance, so it is first pointed at this activity's
			// context and then hidden, in that order.
			SKProgressHud.SharedInstance.ChangeContext (this);
			SKProgressHud.SharedInstance.Hide (true);
			
			// The map-from-detail flag is cleared only when this detail screen was not opened from
			// the map. When it was opened from the map, both flags are left as they are.
			if (!AppVociSingleton.Instance.detailFromMap) {
				AppVociSingleton.Instance.mapFromDetail = false;
			}
			
			base.OnResume ();
			// The activity is registered after base.OnResume and unregistered in OnPause, so the
			// singleton points at it only while it is resumed.
			singleton.detailActivity = this;
		}


		public override bool OnOptionsItemSelected(IMenuItem item) {
			try {
				switch (item.ItemId) {
				// The action bar's home (up) arrow is routed through OnBackPressed, so it gets the
				// same exit animation and view teardown as the hardware back key.
				case Android.Resource.Id.Home:
					OnBackPressed ();
					return true;
				default:
					break;
				}
			}
			catch(Exception e) {
				// A failure is reported through the helper, and control then still falls through
				// to the base handler.
				SKAndroidHelper.manageException (e, this);
			}
			return base.OnOptionsItemSelected (item);
		}


		public override void OnBackPressed ()
		{
			// The base call finishes the activity. The slide transition is set straight
			// afterwards, so it applies to this exit.
			base.OnBackPressed ();

			if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide")) {
				OverridePendingTransition (Resource.Animation.slide_from_left, Resource.Animation.slide_to_right);
			}

			// Removing every child of the main layout drops the layout's references to the header
			// image and web views, and a full collection is then requested.
			FindViewById<LinearLayout>(Resource.Id.detail_main_layout).RemoveAllViews ();
			GC.Collect ();

		}


		/// <summary>
		/// Attached only when the record has non-zero coordinates and the screen was not opened
		/// from the map. OK opens directions through showMap, and the cancel lambda is empty, so it
		/// only dismisses the dialog.
		/// </summary>
		void Bodybutton0_Click(object sender, EventArgs e) {
			try {
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				alert.SetTitle(loc.localizedString("alert_map_title"));
				alert.SetMessage(loc.localizedString("alert_map_message"));
				alert.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
				                        {
					showMap();
				});
				
				alert.SetNegativeButton(loc.localizedString("alert_map_cancel"), (sender_dialog, args_dialog) =>
				                        {
				});
				
				AlertDialog dialog = alert.Create();
				dialog.Show();

				// On SDK levels below 21 the dialog's framework panels are looked up by name after
				// Show, when the views exist. They are then recoloured from configuration keys.
				// The same block is repeated in every button handler.
				if ((int)Android.OS.Build.VERSION.SdkInt < 21) {
					
					Resources iResources = dialog.Context.Resources;
					int parentPanelId = iResources.GetIdentifier ("parentPanel", "id", "android");
					LinearLayout fatherLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (parentPanelId);
					
					int topPanelId = iResources.GetIdentifier ("topPanel", "id", "android");
					LinearLayout topLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (topPanelId);
					
					int titleDividerTopId = iResources.GetIdentifier ("titleDividerTop", "id", "android");
					View titleDividerTop = dialog.Window.DecorView.FindViewById (titleDividerTopId);
					
					int titleDividerId = iResources.GetIdentifier ("titleDivider", "id", "android");
					View titleDivider = dialog.Window.DecorView.FindViewById (titleDividerId);
					
					int titletemplateId = iResources.GetIdentifier ("title_template", "id", "android");
					LinearLayout title_template = (LinearLayout) dialog.Window.DecorView.FindViewById (titletemplateId);
					
					int IconId = iResources.GetIdentifier ("icon", "id", "android");
					ImageView icon = (ImageView) dialog.Window.DecorView.FindViewById (IconId);
					
					int titleId = iResources.GetIdentifier ("alertTitle", "id", "android");
					TextView alertTitle = (TextView)dialog.Window.DecorView.FindViewById (titleId);
					
					int contentPanelId = iResources.GetIdentifier ("contentPanel", "id", "android");
					LinearLayout contentPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (contentPanelId);
					
					int ScrollViewId = iResources.GetIdentifier ("scrollView", "id", "android");
					ScrollView ScrollView = (ScrollView) dialog.Window.DecorView.FindViewById (ScrollViewId);
					
					int messageId = iResources.GetIdentifier ("message", "id", "android");
					TextView messageText = (TextView) dialog.Window.DecorView.FindViewById (messageId);
					
					int customPanelId = iResources.GetIdentifier ("customPanel", "id", "android");
					FrameLayout customPanel = (FrameLayout) dialog.Window.DecorView.FindViewById (customPanelId);
					
					int customId = iResources.GetIdentifier ("custom", "id", "android");
					FrameLayout custom = (FrameLayout) dialog.Window.DecorView.FindViewById (customId);
					
					int buttonPanelId = iResources.GetIdentifier ("buttonPanel", "id", "android");
					LinearLayout buttonPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonPanelId);
					
					int buttonStyleId = iResources.GetIdentifier ("buttonBarStyle", "id", "android");
					LinearLayout buttonStyle = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonStyleId);
					
					int button1Id = iResources.GetIdentifier ("button1", "id", "android");
					Button button1 = (Button) dialog.Window.DecorView.FindViewById (button1Id);
					
					int button2Id = iResources.GetIdentifier ("button2", "id", "android");
					Button button2 = (Button) dialog.Window.DecorView.FindViewById(button2Id);
					
					int button3Id = iResources.GetIdentifier ("button3", "id", "android");
					Button button3 = (Button) dialog.Window.DecorView.FindViewById(button3Id);
					
					// Only the parent panel, top panel, title divider, title template, title text,
					// content panel and button panel are restyled. The title is also set in bold.
					fatherLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
					topLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
					titleDivider.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
					title_template.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
					alertTitle.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
					alertTitle.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
					contentPanel.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
					// The button panel gets a fixed light grey rather than a configured colour.
					buttonPanel.SetBackgroundColor (Android.Graphics.Color.ParseColor ("#f2f2f2"));
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Attached only when at least one of telefono and cell is non-empty, so exactly one of the
		/// three branches below configures the dialog. The fields are compared only with "", so a
		/// null field counts as present.
		/// </summary>
		void Bodybutton1_Click(object sender, EventArgs e)
		{
			try {				
				
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				alert.SetTitle(loc.localizedString("alert_call_title"));
				
				AlertDialog dialog;
				if (dettaglio.telefono != "" && dettaglio.cell != "") {
					// With both numbers present the dialog becomes a three-item list: the
					// landline, the mobile, and cancel. For example, a telefono of "0123" yields
					// the label, a space, then "0123".
					String[] items = new String[] {loc.localizedString("alert_call_label") + " " + dettaglio.telefono, loc.localizedString("alert_call_label") + " " + dettaglio.cell, loc.localizedString("alert_call_cancel")};
					alert.SetItems(items, (sender_selection, args_selection) =>
					               {
						// Which is the tapped item's index in the items array. Index 2 is the
						// cancel entry and does nothing beyond closing the list.
						switch (args_selection.Which) {
						case 0:
							Call(dettaglio.telefono);
							break;
						case 1:
							Call(dettaglio.cell);
							break;
						case 2:
							break;
						}
						
					});
				}
				
				if (dettaglio.telefono != "" && dettaglio.cell == "") {
					// The number is appended directly after the localized message and followed by
					// "?". Any spacing has to come from the localized string.
					alert.SetMessage(loc.localizedString("alert_call_message") + dettaglio.telefono + "?");
					
					alert.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
					                        {
						Call(dettaglio.telefono);
					});
					
					alert.SetNegativeButton(loc.localizedString("alert_call_cancel"), (sender_dialog, args_dialog) =>
					                        {
					});
				}
				
				if (dettaglio.telefono == "" && dettaglio.cell != "") {
					alert.SetMessage(loc.localizedString("alert_call_message") + dettaglio.cell + "?");
					
					alert.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
					                        {
						Call(dettaglio.cell);
					});
					
					alert.SetNegativeButton(loc.localizedString("alert_call_cancel"), (sender_dialog, args_dialog) =>
					                        {
					});
				}
				
				// The dialog is built only after a branch has set either items or message and
				// buttons, so its form matches the available numbers.
				dialog = alert.Create();
				dialog.Show();
				
				if ((int)Android.OS.Build.VERSION.SdkInt < 21) {
					
					Resources iResources = dialog.Context.Resources;
					
					int parentPanelId = iResources.GetIdentifier ("parentPanel", "id", "android");
					LinearLayout fatherLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (parentPanelId);
					
					int topPanelId = iResources.GetIdentifier ("topPanel", "id", "android");
					LinearLayout topLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (topPanelId);
					
					int titleDividerTopId = iResources.GetIdentifier ("titleDividerTop", "id", "android");
					View titleDividerTop = dialog.Window.DecorView.FindViewById (titleDividerTopId);
					
					int titleDividerId = iResources.GetIdentifier ("titleDivider", "id", "android");
					View titleDivider = dialog.Window.DecorView.FindViewById (titleDividerId);
					
					int titletemplateId = iResources.GetIdentifier ("title_template", "id", "android");
					LinearLayout title_template = (LinearLayout) dialog.Window.DecorView.FindViewById (titletemplateId);
					
					int IconId = iResources.GetIdentifier ("icon", "id", "android");
					ImageView icon = (ImageView) dialog.Window.DecorView.FindViewById (IconId);
					
					int titleId = iResources.GetIdentifier ("alertTitle", "id", "android");
					TextView alertTitle = (TextView)dialog.Window.DecorView.FindViewById (titleId);
					
					int contentPanelId = iResources.GetIdentifier ("contentPanel", "id", "android");
					LinearLayout contentPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (contentPanelId);
					
					int ScrollViewId = iResources.GetIdentifier ("scrollView", "id", "android");
					ScrollView ScrollView = (ScrollView) dialog.Window.DecorView.FindViewById (ScrollViewId);
					
					int messageId = iResources.GetIdentifier ("message", "id", "android");
					TextView messageText = (TextView) dialog.Window.DecorView.FindViewById (messageId);
					
					int customPanelId = iResources.GetIdentifier ("customPanel", "id", "android");
					FrameLayout customPanel = (FrameLayout) dialog.Window.DecorView.FindViewById (customPanelId);
					
					int customId = iResources.GetIdentifier ("custom", "id", "android");
					FrameLayout custom = (FrameLayout) dialog.Window.DecorView.FindViewById (customId);
					
					int buttonPanelId = iResources.GetIdentifier ("buttonPanel", "id", "android");
					LinearLayout buttonPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonPanelId);
					
					int buttonStyleId = iResources.GetIdentifier ("buttonBarStyle", "id", "android");
					LinearLayout buttonStyle = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonStyleId);
					
					int button1Id = iResources.GetIdentifier ("button1", "id", "android");
					Button button1 = (Button) dialog.Window.DecorView.FindViewById (button1Id);
					
					int button2Id = iResources.GetIdentifier ("button2", "id", "android");
					Button button2 = (Button) dialog.Window.DecorView.FindViewById(button2Id);
					
					int button3Id = iResources.GetIdentifier ("button3", "id", "android");
					Button button3 = (Button) dialog.Window.DecorView.FindViewById(button3Id);
					
					fatherLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
					topLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
					titleDivider.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
					title_template.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
					alertTitle.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
					alertTitle.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
					contentPanel.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
					// The list form has no button row, so only it gets the configured divider
					// colour and height. Only the single-number form recolours the button panel.
					if (dettaglio.telefono != "" && dettaglio.cell != "") { using(var colorDrawable = new ColorDrawable (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider"))) { dialog.ListView.Divider = colorDrawable;}}
					if ((dettaglio.telefono != "" && dettaglio.cell == "") || (dettaglio.telefono == "" && dettaglio.cell != "")) { buttonPanel.SetBackgroundColor (Android.Graphics.Color.ParseColor ("#f2f2f2")); }
					if (dettaglio.telefono != "" && dettaglio.cell != "") { dialog.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height"); }
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Attached only when the web field is non-empty. The address is normalised and the browser
		/// is opened only when OK is pressed, not when the dialog opens.
		/// </summary>
		void Bodybutton2_Click(object sender, EventArgs e) {
			try {
				
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				alert.SetTitle(loc.localizedString("alert_internet_title"));
				alert.SetMessage(loc.localizedString("alert_internet_message"));
				
				alert.SetPositiveButton("OK", (sender_dialog, args_dialog) => {
					Intent browserIntent = new Intent(Intent.ActionView);
					String url = "";
					if (dettaglio.web.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || dettaglio.web.StartsWith("https://", StringComparison.OrdinalIgnoreCase)) { url = dettaglio.web; } 
					else { url = "http://" + dettaglio.web; }
					browserIntent.SetData(Android.Net.Uri.Parse(url));
					// When no app can handle ActionView for the address, StartActivity throws, and
					// a short toast is shown instead.
					try {
							this.StartActivity(browserIntent);
					} catch (Exception ex) {
							Toast.MakeText (this, loc.localizedString ("toast_no_browser_intent"), ToastLength.Short).Show ();
							return;
					}
				});
				
				alert.SetNegativeButton(loc.localizedString("alert_internet_cancel"), (sender_dialog, args_dialog) =>
				                        {
				});
				
				AlertDialog dialog = alert.Create();
				dialog.Show();

				if ((int)Android.OS.Build.VERSION.SdkInt < 21) {
					
					Resources iResources = dialog.Context.Resources;
					int parentPanelId = iResources.GetIdentifier ("parentPanel", "id", "android");
					LinearLayout fatherLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (parentPanelId);
					
					int topPanelId = iResources.GetIdentifier ("topPanel", "id", "android");
					LinearLayout topLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (topPanelId);
					
					int titleDividerTopId = iResources.GetIdentifier ("titleDividerTop", "id", "android");
					View titleDividerTop = dialog.Window.DecorView.FindViewById (titleDividerTopId);
					
					int titleDividerId = iResources.GetIdentifier ("titleDivider", "id", "android");
					View titleDivider = dialog.Window.DecorView.FindViewById (titleDividerId);
					
					int titletemplateId = iResources.GetIdentifier ("title_template", "id", "android");
					LinearLayout title_template = (LinearLayout) dialog.Window.DecorView.FindViewById (titletemplateId);
					
					int IconId = iResources.GetIdentifier ("icon", "id", "android");
					ImageView icon = (ImageView) dialog.Window.DecorView.FindViewById (IconId);
					
					int titleId = iResources.GetIdentifier ("alertTitle", "id", "android");
					TextView alertTitle = (TextView)dialog.Window.DecorView.FindViewById (titleId);
					
					int contentPanelId = iResources.GetIdentifier ("contentPanel", "id", "android");
					LinearLayout contentPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (contentPanelId);
					
					int ScrollViewId = iResources.GetIdentifier ("scrollView", "id", "android");
					ScrollView ScrollView = (ScrollView) dialog.Window.DecorView.FindViewById (ScrollViewId);
					
					int messageId = iResources.GetIdentifier ("message", "id", "android");
					TextView messageText = (TextView) dialog.Window.DecorView.FindViewById (messageId);
					
					int customPanelId = iResources.GetIdentifier ("customPanel", "id", "android");
					FrameLayout customPanel = (FrameLayout) dialog.Window.DecorView.FindViewById (customPanelId);
					
					int customId = iResources.GetIdentifier ("custom", "id", "android");
					FrameLayout custom = (FrameLayout) dialog.Window.DecorView.FindViewById (customId);
					
					int buttonPanelId = iResources.GetIdentifier ("buttonPanel", "id", "android");
					LinearLayout buttonPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonPanelId);
					
					int buttonStyleId = iResources.GetIdentifier ("buttonBarStyle", "id", "android");
					LinearLayout buttonStyle = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonStyleId);
					
					int button1Id = iResources.GetIdentifier ("button1", "id", "android");
					Button button1 = (Button) dialog.Window.DecorView.FindViewById (button1Id);
					
					int button2Id = iResources.GetIdentifier ("button2", "id", "android");
					Button button2 = (Button) dialog.Window.DecorView.FindViewById(button2Id);
					
					int button3Id = iResources.GetIdentifier ("button3", "id", "android");
					Button button3 = (Button) dialog.Window.DecorView.FindViewById(button3Id);

					fatherLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
					topLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
					titleDivider.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
					title_template.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
					alertTitle.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
					alertTitle.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
					contentPanel.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));

					buttonPanel.SetBackgroundColor (Android.Graphics.Color.ParseColor ("#f2f2f2"));
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Attached only when the email field is non-empty. The log entry is written before the
		/// mail app is tried, so it is recorded even when no app can open it.
		/// </summary>
		void Bodybutton3_Click(object sender, EventArgs e) {
			try {
				
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				alert.SetTitle(loc.localizedString("alert_email_title"));
				alert.SetMessage(loc.localizedString("alert_email_message"));
				alert.SetPositiveButton("OK", (sender_dialog, args_dialog) => {
					singleton.logger.logUserOperation(SKStoreLocatorLogOperation.StoreEmail, dettaglio.id);
					// Uri.FromParts builds a mailto URI with the address as its scheme-specific
					// part. ActionSendto then targets apps that handle mailto.
					Intent emailIntent = new Intent (Intent.ActionSendto, Uri.FromParts ("mailto", dettaglio.email, null));
					try {
						this.StartActivity(emailIntent);
					} catch (Exception ex) {
						Toast.MakeText (this, loc.localizedString ("toast_no_email_intent"), ToastLength.Short).Show ();
						return;
					}
				});
					
				alert.SetNegativeButton(loc.localizedString("alert_email_cancel"), (sender_dialog, args_dialog) =>
				                        {
				});

				AlertDialog dialog = alert.Create();
				dialog.Show();

				if ((int)Android.OS.Build.VERSION.SdkInt < 21) {

					Resources iResources = dialog.Context.Resources;
					int parentPanelId = iResources.GetIdentifier ("parentPanel", "id", "android");
					LinearLayout fatherLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (parentPanelId);

					int topPanelId = iResources.GetIdentifier ("topPanel", "id", "android");
					LinearLayout topLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (topPanelId);

					int titleDividerTopId = iResources.GetIdentifier ("titleDividerTop", "id", "android");
					View titleDividerTop = dialog.Window.DecorView.FindViewById (titleDividerTopId);

					int titleDividerId = iResources.GetIdentifier ("titleDivider", "id", "android");
					View titleDivider = dialog.Window.DecorView.FindViewById (titleDividerId);

					int titletemplateId = iResources.GetIdentifier ("title_template", "id", "android");
					LinearLayout title_template = (LinearLayout) dialog.Window.DecorView.FindViewById (titletemplateId);

					int IconId = iResources.GetIdentifier ("icon", "id", "android");
					ImageView icon = (ImageView) dialog.Window.DecorView.FindViewById (IconId);

					int titleId = iResources.GetIdentifier ("alertTitle", "id", "android");
					TextView alertTitle = (TextView)dialog.Window.DecorView.FindViewById (titleId);

					int contentPanelId = iResources.GetIdentifier ("contentPanel", "id", "android");
					LinearLayout contentPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (contentPanelId);

					int ScrollViewId = iResources.GetIdentifier ("scrollView", "id", "android");
					ScrollView ScrollView = (ScrollView) dialog.Window.DecorView.FindViewById (ScrollViewId);

					int messageId = iResources.GetIdentifier ("message", "id", "android");
					TextView messageText = (TextView) dialog.Window.DecorView.FindViewById (messageId);

					int customPanelId = iResources.GetIdentifier ("customPanel", "id", "android");
					FrameLayout customPanel = (FrameLayout) dialog.Window.DecorView.FindViewById (customPanelId);

					int customId = iResources.GetIdentifier ("custom", "id", "android");
					FrameLayout custom = (FrameLayout) dialog.Window.DecorView.FindViewById (customId);

					int buttonPanelId = iResources.GetIdentifier ("buttonPanel", "id", "android");
					LinearLayout buttonPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonPanelId);

					int buttonStyleId = iResources.GetIdentifier ("buttonBarStyle", "id", "android");
					LinearLayout buttonStyle = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonStyleId);

					int button1Id = iResources.GetIdentifier ("button1", "id", "android");
					Button button1 = (Button) dialog.Window.DecorView.FindViewById (button1Id);

					int button2Id = iResources.GetIdentifier ("button2", "id", "android");
					Button button2 = (Button) dialog.Window.DecorView.FindViewById(button2Id);

					int button3Id = iResources.GetIdentifier ("button3", "id", "android");
					Button button3 = (Button) dialog.Window.DecorView.FindViewById(button3Id);

					fatherLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
					topLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
					titleDivider.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
					title_template.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
					alertTitle.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
					alertTitle.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
					contentPanel.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));

					buttonPanel.SetBackgroundColor (Android.Graphics.Color.ParseColor ("#f2f2f2"));
				}

			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Attached only when at least one of facebook and twitter is non-empty. The title and body
		/// depend on which are set, just as the call dialog depends on the phone fields.
		/// </summary>
		void Bodybutton4_Click(object sender, EventArgs e) {
			try {
				
				AlertDialog.Builder alert = new AlertDialog.Builder(this);
				AlertDialog dialog;

				if (dettaglio.facebook != "" && dettaglio.twitter != "") {
					alert.SetTitle(loc.localizedString("alert_social_title"));
					
					// With both accounts set, the dialog is a three-item list: Facebook, Twitter
					// and cancel. The items map to indexes 0, 1 and 2 in the switch below.
					String[] items = new String[] {loc.localizedString("alert_social_label1"), loc.localizedString("alert_social_label2"), loc.localizedString("alert_social_label3")};
					alert.SetItems(items, (sender_selection, args_selection) =>
					               {
						switch (args_selection.Which) {
						case 0:
							getOpenFacebookIntent(dettaglio.facebook);
							break;
						case 1:
							getOpenTwitterIntent(dettaglio.twitter);
							break;
						case 2:
							break;
						}
						
					});
				}
				
				if (dettaglio.facebook != "" && dettaglio.twitter == "") {
					alert.SetTitle(loc.localizedString("alert_facebook_title"));
					alert.SetMessage(loc.localizedString("alert_facebook_message"));
					
					alert.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
					                        {
						getOpenFacebookIntent(dettaglio.facebook);
					});
					
					alert.SetNegativeButton(loc.localizedString("alert_facebook_cancel"), (sender_dialog, args_dialog) =>
					                        {
					});
				}
				
				if (dettaglio.facebook == "" && dettaglio.twitter != "") {
					alert.SetTitle(loc.localizedString("alert_twitter_title"));
					alert.SetMessage(loc.localizedString("alert_twitter_message"));
					
					alert.SetPositiveButton("OK", (sender_dialog, args_dialog) =>
					                        {
						getOpenTwitterIntent(dettaglio.twitter);
					});
					
					alert.SetNegativeButton(loc.localizedString("alert_twitter_cancel"), (sender_dialog, args_dialog) =>
					                        {
					});
				}
				
				dialog = alert.Create();
				dialog.Show();

				if ((int)Android.OS.Build.VERSION.SdkInt < 21) {

					Resources iResources = dialog.Context.Resources;
					int parentPanelId = iResources.GetIdentifier ("parentPanel", "id", "android");
					LinearLayout fatherLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (parentPanelId);

					int topPanelId = iResources.GetIdentifier ("topPanel", "id", "android");
					LinearLayout topLayout = (LinearLayout) dialog.Window.DecorView.FindViewById (topPanelId);

					int titleDividerTopId = iResources.GetIdentifier ("titleDividerTop", "id", "android");
					View titleDividerTop = dialog.Window.DecorView.FindViewById (titleDividerTopId);

					int titleDividerId = iResources.GetIdentifier ("titleDivider", "id", "android");
					View titleDivider = dialog.Window.DecorView.FindViewById (titleDividerId);

					int titletemplateId = iResources.GetIdentifier ("title_template", "id", "android");
					LinearLayout title_template = (LinearLayout) dialog.Window.DecorView.FindViewById (titletemplateId);

					int IconId = iResources.GetIdentifier ("icon", "id", "android");
					ImageView icon = (ImageView) dialog.Window.DecorView.FindViewById (IconId);

					int titleId = iResources.GetIdentifier ("alertTitle", "id", "android");
					TextView alertTitle = (TextView)dialog.Window.DecorView.FindViewById (titleId);

					int contentPanelId = iResources.GetIdentifier ("contentPanel", "id", "android");
					LinearLayout contentPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (contentPanelId);

					int ScrollViewId = iResources.GetIdentifier ("scrollView", "id", "android");
					ScrollView ScrollView = (ScrollView) dialog.Window.DecorView.FindViewById (ScrollViewId);

					int messageId = iResources.GetIdentifier ("message", "id", "android");
					TextView messageText = (TextView) dialog.Window.DecorView.FindViewById (messageId);

					int customPanelId = iResources.GetIdentifier ("customPanel", "id", "android");
					FrameLayout customPanel = (FrameLayout) dialog.Window.DecorView.FindViewById (customPanelId);

					int customId = iResources.GetIdentifier ("custom", "id", "android");
					FrameLayout custom = (FrameLayout) dialog.Window.DecorView.FindViewById (customId);

					int buttonPanelId = iResources.GetIdentifier ("buttonPanel", "id", "android");
					LinearLayout buttonPanel = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonPanelId);

					int buttonStyleId = iResources.GetIdentifier ("buttonBarStyle", "id", "android");
					LinearLayout buttonStyle = (LinearLayout) dialog.Window.DecorView.FindViewById (buttonStyleId);

					int button1Id = iResources.GetIdentifier ("button1", "id", "android");
					Button button1 = (Button) dialog.Window.DecorView.FindViewById (button1Id);

					int button2Id = iResources.GetIdentifier ("button2", "id", "android");
					Button button2 = (Button) dialog.Window.DecorView.FindViewById(button2Id);

					int button3Id = iResources.GetIdentifier ("button3", "id", "android");
					Button button3 = (Button) dialog.Window.DecorView.FindViewById(button3Id);

					fatherLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_parentpanel_color"));
					topLayout.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_topPanel_color"));
					titleDivider.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_titleDividerBottom"));
					title_template.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_title_templateTop"));
					alertTitle.SetTextColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_Title"));
					alertTitle.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);
					contentPanel.SetBackgroundColor (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_alertcontentPanel"));
					// As in the call dialog, the divider styling applies only to the list form,
					// and the button panel colour only to the single-account form.
					if (dettaglio.facebook != "" && dettaglio.twitter != "") { using(var colorDrawable = new ColorDrawable (AppVociSingleton.setColorFromConfigurationAndroid("mapscreen_dialog_listview_divider"))) { dialog.ListView.Divider = colorDrawable;}}
					if ((dettaglio.facebook != "" && dettaglio.twitter == "") || (dettaglio.facebook == "" && dettaglio.twitter != "")) { buttonPanel.SetBackgroundColor (Android.Graphics.Color.ParseColor ("#f2f2f2")); }
					if (dettaglio.facebook != "" && dettaglio.twitter != "") { dialog.ListView.DividerHeight = AppVociSingleton.setIntFromConfiguration("mapscreen_dialog_listview_divider_height"); }
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Called from the map dialog's OK lambda. It opens directions to the record's latitude and
		/// longitude as an http URL with ActionView, so any app that handles that URL can take it.
		/// </summary>
		public void showMap() {
			// Coordinates are formatted with the invariant culture, so the decimal separator is
			// always ".", and at full precision. No exception handling is here, so a missing maps
			// handler is left to the caller's catch.
			Uri geoUri = Uri.Parse("http://maps.google.com/?daddr=" + dettaglio.latitude.ToString(CultureInfo.InvariantCulture) + "," + dettaglio.longitude.ToString(CultureInfo.InvariantCulture) + "&mode=d");
			Intent intent = new Intent(Intent.ActionView, geoUri);
			this.StartActivity(intent);
		}


		/// <summary>
		/// Logs the call for this record, then starts ActionCall with "tel:" followed by the
		/// number, which is not encoded. If StartActivity fails, including when the platform
		/// refuses a direct call, only a toast is shown.
		/// </summary>
		void Call(String number) {
			try {
				singleton.logger.logUserOperation(SKStoreLocatorLogOperation.StoreCall, dettaglio.id);
				Intent intent = new Intent(Intent.ActionCall);
				// The number goes into the URI exactly as stored, so any spaces or symbols in the
				// stored value are passed to the dialer unchanged.
				String uri = "tel:" + number;
				intent.SetData(Uri.Parse(uri));
				try {
					this.StartActivity(intent);
				} catch(Exception ex) {
					Toast.MakeText (this, loc.localizedString ("toast_no_call_intent"), ToastLength.Short).Show ();
					return;
				}
			} catch(Exception ex) {
				SKAndroidHelper.manageException (ex, this);
			}
		}


		/// <summary>
		/// Logs a social operation, then reduces the stored value with SKUtils.getLastUrlPart
		/// before appending it to the page address.
		/// </summary>
		void getOpenFacebookIntent(String page_id_or_name) {
			singleton.logger.logUserOperation(SKStoreLocatorLogOperation.StoreSocial, dettaglio.id);
			Intent intent = null;
			page_id_or_name = SKUtils.getLastUrlPart (page_id_or_name);
			try {
				// GetPackageInfo throws when the named package is not installed. The catch below
				// therefore chooses the plain web page, and the app link is used only when the app
				// is present.
				this.PackageManager.GetPackageInfo("com.facebook.katana", 0);
				intent = new Intent(Intent.ActionView, Uri.Parse("fb://facewebmodal/f?href=https://www.facebook.com/" + page_id_or_name));
			} catch (Exception ex) {
				intent = new Intent(Intent.ActionView, Uri.Parse("https://www.facebook.com/" + page_id_or_name));
			}

			// Launching is tried separately from choosing the intent. A failure at this point
			// means no handler exists, and it is reported with a toast.
			try {
				this.StartActivity(intent);
			} catch(Exception ex) {
				Toast.MakeText (this, loc.localizedString ("toast_no_facebook_intent"), ToastLength.Short).Show ();
				return;
			}
		}


		/// <summary>
		/// Same flow as the Facebook helper. The stored value is reduced with
		/// SKUtils.getLastUrlPart and passed as a user_id to the app, or appended to the web
		/// profile path.
		/// </summary>
		void getOpenTwitterIntent(String userid) {
			singleton.logger.logUserOperation(SKStoreLocatorLogOperation.StoreSocial, dettaglio.id);
			Intent intent = null;
			userid = SKUtils.getLastUrlPart (userid);
			try {
				this.PackageManager.GetPackageInfo("com.twitter.android", 0);
				intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse ("twitter://user?user_id=" + userid));
				// The NewTask flag is added only to the app intent. The web fallback is started
				// without it.
				intent.AddFlags(ActivityFlags.NewTask);
			} catch(Exception ex) {
				intent = new Intent(Intent.ActionView, Uri.Parse("https://twitter.com/" + userid));
			}

			try {
				this.StartActivity(intent);
			} catch(Exception ex) {
				Toast.MakeText (this, loc.localizedString ("toast_no_twitter_intent"), ToastLength.Short).Show ();
				return;
			}
		}


		protected override void OnCreate (Bundle bundle)
		{
			try {
				
				// base.OnCreate can set isCreateInterrupted. When it does, the method returns here
				// before any layout is set. That return also skips the closing "OK" log line,
				// which sits outside the try block.
				base.OnCreate (bundle);

				if (isCreateInterrupted)
					return;

				log.iinfo("INITIALIZING DETAIL");

				if (AppVociSingleton.getBooleanFromConfiguration ("animation_slide")) {
					// The enter animation mirrors the one used in OnBackPressed: slide in from the
					// right here, slide out to the right there.
					OverridePendingTransition (Resource.Animation.slide_from_right, Resource.Animation.slide_to_left);
				}

				SetContentView (Resource.Layout.detailscreen_v2);
				
				// The extra is first treated as a key into the singleton's stored objects. Only
				// when that lookup gives null is the same string parsed as JSON.
				String data = Intent.GetStringExtra ("data");
				dettaglio = (Com_partner_shop_mobile)AppVociSingleton.Instance.getStoredObject(data);

				if (dettaglio == null) {
					dettaglio = JsonConvert.DeserializeObject<Com_partner_shop_mobile> (data);
				}

				// Every later step dereferences dettaglio. If neither lookup yields a record, this
				// line throws and the outer catch reports it.
				singleton.logger.logUserOperation(SKStoreLocatorLogOperation.StoreSelected, dettaglio.id);

				LinearLayout marginLayout = FindViewById<LinearLayout>(Resource.Id.detail_main_layout);
				Android.Support.V7.App.ActionBar iactionBar = this.SupportActionBar;
				ScrollView scrollview = FindViewById<ScrollView>(Resource.Id.home_scroll_view);
				LinearLayout topbackgroundlayout = FindViewById<LinearLayout>(Resource.Id.detailscreen_image_background_layout);
				ImageView imageView = FindViewById<ImageView>(Resource.Id.detailscreen_immagine_top);
				LinearLayout bodyline = FindViewById<LinearLayout>(Resource.Id.detailscreen_bodyline);
				LinearLayout line2 = FindViewById<LinearLayout>(Resource.Id.detailscreen_image_line);
				LinearLayout orariLayout = FindViewById<LinearLayout>(Resource.Id.body_text_label_layout);
				TextView orariTitle = FindViewById<TextView>(Resource.Id.body_text_label_title);
				TextView orariText = FindViewById<TextView>(Resource.Id.dettaglio_orari);

				LinearLayout telefonoline = FindViewById<LinearLayout>(Resource.Id.telefono_line);
				LinearLayout cellularline = FindViewById<LinearLayout>(Resource.Id.cell_line);
				LinearLayout emailline = FindViewById<LinearLayout>(Resource.Id.email_line);
				LinearLayout websiteline = FindViewById<LinearLayout>(Resource.Id.website_line);
				LinearLayout twitterline = FindViewById<LinearLayout>(Resource.Id.twitter_line);

				ImageButton bodybutton0 = FindViewById<ImageButton>(Resource.Id.body_button0);
				ImageButton bodybutton1 = FindViewById<ImageButton>(Resource.Id.body_button1);
				ImageButton bodybutton2 = FindViewById<ImageButton>(Resource.Id.body_button2);
				ImageButton bodybutton3 = FindViewById<ImageButton>(Resource.Id.body_button3);
				ImageButton bodybutton4 = FindViewById<ImageButton>(Resource.Id.body_button4);

				LinearLayout telefonotextlayoutroot = FindViewById<LinearLayout>(Resource.Id.body_text_row_0);
				LinearLayout cellularetextlayoutroot = FindViewById<LinearLayout>(Resource.Id.body_text_row_1);
				LinearLayout emailtextlayoutroot = FindViewById<LinearLayout>(Resource.Id.body_text_row_2);
				LinearLayout websitetextlayoutroot = FindViewById<LinearLayout>(Resource.Id.body_text_row_3);
				LinearLayout twittertextlayoutroot = FindViewById<LinearLayout>(Resource.Id.body_text_row_4);

				TextView telefonotitlelabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_title_0);
				TextView telefonotextlabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_0);

				TextView cellulartitlelabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_title_1);
				TextView cellulartextlabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_1);

				TextView emailtitlelabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_title_2);
				TextView emailtextlabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_2);

				TextView websitetitlelabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_title_3);
				TextView websitetextlabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_3);

				TextView twittertitlelabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_title_4);
				TextView twittertextlabelvalue = FindViewById<TextView>(Resource.Id.body_text_value_4);

				// orari
				LinearLayout infolinelayout = FindViewById<LinearLayout>(Resource.Id.body_text_webview_line_layout);
				LinearLayout orarilabellayout = FindViewById<LinearLayout>(Resource.Id.body_text_label_layout_0);
				TextView orarilabel = FindViewById<TextView>(Resource.Id.body_text_label_value_0);
				LinearLayout infobuttonslayout = FindViewById<LinearLayout>(Resource.Id.body_text_buttons_layout);

				// informazioni
				LinearLayout infolabellayout = FindViewById<LinearLayout>(Resource.Id.body_text_label_layout_1);
				TextView infolabel = FindViewById<TextView>(Resource.Id.body_text_label_value_1);
				LinearLayout webviewlayout = FindViewById<LinearLayout>(Resource.Id.body_text_webview_layout);

				ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.imageprogressbar);

				// web view
				WebView webview = FindViewById<WebView>(Resource.Id.body_text_webview);
				WebView infowebview = FindViewById<WebView>(Resource.Id.body_text_infowebview);

				using(var iDrawable = new Android.Graphics.Drawables.GradientDrawable()) {
					// The action bar takes a solid gradient drawable in the configured colour. The
					// back arrow below is tinted with SrcAtop, so only its opaque pixels take the
					// colour.
					iDrawable.SetColor((int)AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_background"));
					iactionBar.SetBackgroundDrawable(iDrawable);
				}

				using(var iDrawable = Resources.GetDrawable (Resource.Drawable.back)) {
					iDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen1_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
					iactionBar.SetHomeAsUpIndicator(iDrawable);
				}
				
				// InSampleSize 2 decodes each icon at half its width and height, a quarter of the
				// pixels. CreateScaledBitmap then resizes it to the configured width and height
				// converted from dp to px.
				var options = new BitmapFactory.Options();
				options.InPurgeable = true;
				options.InInputShareable = true;
				options.InSampleSize = 2;
				using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_MAPPA, options)) {
					using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
						// The map button uses its own colour key. The phone, web, mail and social
						// buttons all share the bodybutton1 colour key.
						tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton0_icon_color"), PorterDuff.Mode.SrcAtop);
						bodybutton0.SetImageDrawable(tempDrawable);
					}
				}
				
				using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ic_telefono, options)) {
					using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
						tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
						bodybutton1.SetImageDrawable(tempDrawable);
					}
				}
				
				using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ic_web, options)) {
					using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
						tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
						bodybutton2.SetImageDrawable(tempDrawable);
					}
				}
				
				using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_MAIL, options)) {
					using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
						tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
						bodybutton3.SetImageDrawable(tempDrawable);
					}
				}
				
				// Both accounts give the social icon, and Facebook alone gives the Facebook icon.
				// Every other case, including both empty, gives the Twitter icon. When both are
				// empty, the block further down replaces it with a disabled social icon.
				if (dettaglio.facebook != "" && dettaglio.twitter != "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_SOCIAL, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
							bodybutton4.SetImageDrawable(tempDrawable);
						}
					}
				} else if (dettaglio.facebook != "" && dettaglio.twitter == "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.facebook, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
							bodybutton4.SetImageDrawable(tempDrawable);
						}
					}
				} else {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.twitter, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color"), PorterDuff.Mode.SrcAtop);
							bodybutton4.SetImageDrawable(tempDrawable);
						}
					}
				}

				imageView.SetScaleType(ImageView.ScaleType.CenterCrop);

				String img1URL = dettaglio.img1;

				// The progress bar starts hidden and is shown only while a header image is
				// loading. OnLoaded or OnLoadedFromListView hides it again.
				progressBar.Visibility = ViewStates.Gone;

				if (img1URL != "") {
					
					IUrlImageViewCallback imageCallback = this;
					progressBar.Visibility = ViewStates.Visible;

					// The image address is escaped first, and the escaped form is passed both on
					// its own and through getShopImageCachePath. icon_splash is the placeholder
					// until the download completes.
					String escapedURL = System.Uri.EscapeUriString(img1URL);
					String url = AppVociSingleton.getServiceAddressForImage(AppVociSingleton.getShopImageCachePath(escapedURL), escapedURL);
					UrlImageViewHelper.SetUrlDrawable(imageView, url, Resource.Drawable.icon_splash, imageCallback);
				} else {
					progressBar.Visibility = ViewStates.Gone;
				}

				iactionBar.Title = dettaglio.rag_soc;
				// The title is set as plain text first, so that a SpannableString can be built
				// from it. The span then colours the whole length, from 0 to Length.
				SpannableString coloredTitle = new SpannableString (iactionBar.Title);
				coloredTitle.SetSpan (new ForegroundColorSpan (AppVociSingleton.setColorFromConfigurationAndroid ("detailscreen_actionbar_text_color")), 0, coloredTitle.Length (), SpanTypes.InclusiveInclusive);
				iactionBar.TitleFormatted = coloredTitle;

				orariTitle.Text = dettaglio.rag_soc;

				// Address and city are joined with " - " when both exist, so "Main St 1" and
				// "Springfield" become "Main St 1 - Springfield". If only one exists, it is shown
				// alone. If neither exists, the view is hidden further down.
				if (dettaglio.indirizzo != "" || dettaglio.citta != "") {
					if (dettaglio.indirizzo != "" && dettaglio.citta != "") {
						orariText.Text = dettaglio.indirizzo + " - " + dettaglio.citta;
					} else if (dettaglio.indirizzo != "" && dettaglio.citta == "") {
						orariText.Text = dettaglio.indirizzo;
					} else {
						orariText.Text = dettaglio.citta;
					}
				}

				// Each contact row gets its label and value only when the field is non-empty. Rows
				// for empty fields are hidden further down, so they never show blank text.
				if (dettaglio.telefono != "") {
					telefonotitlelabelvalue.Text = loc.localizedString("label_telefono_title");
					FindViewById<TextView>(Resource.Id.body_text_value_0).Text = dettaglio.telefono;
				}

				if (dettaglio.cell != "") {
					cellulartitlelabelvalue.Text = loc.localizedString("label_cell_title");
					FindViewById<TextView>(Resource.Id.body_text_value_1).Text = dettaglio.cell;
				}

				if (dettaglio.email != "") {
					emailtitlelabelvalue.Text = loc.localizedString("label_email_title");
					FindViewById<TextView>(Resource.Id.body_text_value_2).Text = dettaglio.email;
				}

				if (dettaglio.web != "") {
					websitetitlelabelvalue.Text = loc.localizedString("label_web_title");
					FindViewById<TextView>(Resource.Id.body_text_value_3).Text = dettaglio.web;
				}

				if (dettaglio.twitter != "") {
					twittertitlelabelvalue.Text = loc.localizedString("label_twitter_title");
					TextView textView = FindViewById<TextView>(Resource.Id.body_text_value_4);
					// The field is known to be non-empty, so Substring(0,1) cannot fail. A handle
					// "shop" is shown as "@shop", and "@shop" is left unchanged.
					if (dettaglio.twitter.Substring(0,1) == "@") textView.Text = dettaglio.twitter; else textView.Text = "@" + dettaglio.twitter;
				}

				if (dettaglio.orari != "") {
					orarilabel.Text = loc.localizedString("label_orari");
				}

				if (dettaglio.info != "") {
					infolabel.Text = loc.localizedString("label_informazioni");
				}

				scrollview.VerticalFadingEdgeEnabled = AppVociSingleton.getBooleanFromConfiguration("listscreen2_actionbar_shadows");
				scrollview.VerticalScrollBarEnabled = false;
				// The top padding is the configured action bar height in px minus 20 dp in px. For
				// example, 56 dp at density 3 gives 168 − 60 = 108 px.
				marginLayout.SetPadding (0, AppVociSingleton.setDpFromConfigurationAndConvertInPx("actionbar_height_for_scrolling") - AppVociSingleton.convertDpToPx(20), 0, 0);
				if (AppVociSingleton.getBooleanFromConfiguration ("detailscreen_actionbar_backbutton")) iactionBar.SetDisplayHomeAsUpEnabled (true);
				if (img1URL == "") topbackgroundlayout.Visibility = ViewStates.Gone;

				// Header height keeps a 640:390 width-to-height ratio, e.g. a 1080 px wide screen
				// gives 1080/640*390 = 658 px. The screen width is used, since the scroll view has
				// no width before layout has run.
				int height = (int)(Resources.DisplayMetrics.WidthPixels / 640f * 390f); // iOS img header 390 px
				imageView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, height);
				// A non-zero configured header height overrides the 640:390 ratio computed above.
				if (AppVociSingleton.setIntFromConfiguration ("detailscreen_immagine_top_height") != 0) imageView.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_immagine_top_height"));
				bodyline.LayoutParameters = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_bodyline_height"));

				if (dettaglio.indirizzo == "" && dettaglio.citta == "") orariText.Visibility = ViewStates.Gone;

				// Without a header image, the background layout is hidden and the title block gets
				// a 15 dp top margin instead.
				if (dettaglio.img1 == "") {
					LinearLayout.LayoutParams iLayoutParam = new LinearLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent); 
					iLayoutParam.SetMargins(0, AppVociSingleton.convertDpToPx(15), 0, 0);
					orariLayout.LayoutParameters = iLayoutParam;
				}

				// The map button is disabled when either coordinate is exactly 0, or when the
				// screen was opened from the map. A shop lying exactly on the equator or the prime
				// meridian is therefore treated as having no position.
				if (dettaglio.latitude == 0 || dettaglio.longitude == 0 || AppVociSingleton.Instance.detailFromMap) {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_MAPPA, options)) {
						using(var bitmapDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							bitmapDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), PorterDuff.Mode.SrcAtop);
							bodybutton0.SetImageDrawable(bitmapDrawable);
						}
					}
					// Disabled buttons get a re-tinted icon, Clickable set to false, and no Click
					// handler, so tapping them does nothing.
					bodybutton0.Clickable = false;
				} else {
					bodybutton0.Click += Bodybutton0_Click;
				}

				// The phone button needs only one of telefono or cell. This is the same test that
				// decides the dialog's form in Bodybutton1_Click.
				if (dettaglio.telefono == "" && dettaglio.cell == "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ic_telefono, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), PorterDuff.Mode.SrcAtop);
							bodybutton1.SetImageDrawable(tempDrawable);
						}
					}
					bodybutton1.Clickable = false;
				} else {
					bodybutton1.Click += Bodybutton1_Click;
				}

				if (dettaglio.web == "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ic_web, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), PorterDuff.Mode.SrcAtop);
							bodybutton2.SetImageDrawable(tempDrawable);
						}
					}
					bodybutton2.Clickable = false;
				} else {
					bodybutton2.Click += Bodybutton2_Click;
				}

				if (dettaglio.email == "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_MAIL, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), PorterDuff.Mode.SrcAtop);
							bodybutton3.SetImageDrawable(tempDrawable);
						}
					}
					bodybutton3.Clickable = false;
				} else {
					bodybutton3.Click += Bodybutton3_Click;
				}
				
				if (dettaglio.facebook == "" && dettaglio.twitter == "") {
					using(Bitmap bitmap1 = BitmapFactory.DecodeResource (Resources, Resource.Drawable.ICO_SOCIAL, options)) {
						using(var tempDrawable = new BitmapDrawable (Resources, Bitmap.CreateScaledBitmap (bitmap1, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_width"), AppVociSingleton.setDpFromConfigurationAndConvertInPx ("detailscreen_buttons_icon_height"), true))) {
							tempDrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("detailscreen_bodybutton1_icon_color_disabled"), PorterDuff.Mode.SrcAtop);
							bodybutton4.SetImageDrawable(tempDrawable);
						}
					}
					bodybutton4.Clickable = false;
				} else {
					bodybutton4.Click += Bodybutton4_Click;
				}

				// True only when the coordinates are missing and phone, web, email, Facebook and
				// Twitter are all empty. The cell field is not part of this test.
				bool mancanodurigae = (dettaglio.latitude == 0 || dettaglio.longitude == 0) && dettaglio.telefono == "" && dettaglio.web == "" && dettaglio.email == "" && dettaglio.facebook == "" && dettaglio.twitter == "";

				// Each contact row is hidden on its own, so a record with only an email shows a
				// single row.
				if (dettaglio.telefono == "") telefonotextlayoutroot.Visibility = ViewStates.Gone;
				if (dettaglio.cell == "") cellularetextlayoutroot.Visibility = ViewStates.Gone;
				if (dettaglio.email == "") emailtextlayoutroot.Visibility = ViewStates.Gone;
				if (dettaglio.web == "") websitetextlayoutroot.Visibility = ViewStates.Gone;
				if (dettaglio.twitter == "") twittertextlayoutroot.Visibility = ViewStates.Gone;

				// The opening-hours view is cleared before it is loaded. When the field is empty,
				// the view, its label and the buttons layout are all hidden instead.
				webview.ClearView();
				if (dettaglio.orari == "") {
					webview.Visibility = ViewStates.Gone;
					orarilabellayout.Visibility = ViewStates.Gone;
					infobuttonslayout.Visibility = ViewStates.Gone;
				} else {
					orarilabel.TextSize = AppVociSingleton.setIntFromConfiguration("detailscreen_label_orari_textsize");
					webview.SetWebViewClient (new MyWebViewClient(this));
					// A style block is prepended to the stored HTML so images scale down to the
					// view width and text is forced to medium size. The base URL is null, so
					// relative links and images in the HTML do not resolve against any site.
					webview.LoadDataWithBaseURL (null, "<style>img{ height: auto !important; max-width: 100%;} p,div,span,a,li,tr,td{ font-size: medium !important;}</style>" + dettaglio.orari, "text/html; charset=UTF-8", "UTF-8", null);
				}
				if (dettaglio.info == "") {
					infowebview.Visibility = ViewStates.Gone;
					infolabellayout.Visibility = ViewStates.Gone;
					webviewlayout.Visibility = ViewStates.Gone;
				} else {
					infolabel.TextSize = AppVociSingleton.setIntFromConfiguration("detailscreen_label_informazioni_textsize");
					infowebview.SetWebViewClient (new MyWebViewClient(this));
					infowebview.ClearView ();
					// The info HTML gets the same style prefix and its own MyWebViewClient
					// instance, but it is cleared after the client is set rather than before.
					infowebview.LoadDataWithBaseURL (null, "<style>img{ height: auto !important; max-width: 100%;} p,div,span,a,li,tr,td{ font-size: medium !important;}</style>" + dettaglio.info, "text/html; charset=UTF-8", "UTF-8", null);
				}

				// A transparent background lets the layout colour show behind the HTML. It is set
				// after LoadDataWithBaseURL, for both views.
				webview.SetBackgroundColor (Color.Transparent);
				infowebview.SetBackgroundColor (Color.Transparent);

			} catch (Exception e) {
				// Any failure while building the screen is reported here, and the method then
				// still writes the "OK" log line below.
				SKAndroidHelper.manageException (e, this);
			}
			log.iinfo("INITIALIZING DETAIL OK");
		}


		protected override void OnPause() {
			base.OnPause ();
			// Clearing the reference keeps the singleton from pointing at a paused or finishing
			// activity.
			singleton.detailActivity = null;
		}



		// SKDownloadTaskDelegate
		public void SKDownloadTaskProgress(SKDownloadTask downloadTask, long totalBytes, long downloadedBytes, double pctComplete, double transferRate)
		{
			// Progress callbacks are only logged. The progress bar is indeterminate and is not
			// updated from them.
			SKLog.debug("progress");
		}
		
		
		public void SKDownloadTaskCompleted(SKDownloadTask downloadTask, String fullFilePath, Stream dataStream)
		{
			// The completion callback posts its view work with RunOnUiThread. This try therefore
			// covers only the posting; exceptions thrown inside the lambda happen later, outside
			// it.
			try {
				this.RunOnUiThread(() => {
					ImageView imageView = FindViewById<ImageView>(Resource.Id.detailscreen_immagine_top);
					var options = new BitmapFactory.Options();
					options.InPurgeable = true;
					options.InInputShareable = true;
					// The file is decoded with the same half-size options as the icons. If
					// decoding returns null, the current image is kept, but the progress bar is
					// still hidden.
					options.InSampleSize = 2;
					using (Bitmap bitmap = BitmapFactory.DecodeFile(fullFilePath, options)) {
						if(bitmap != null) {
							imageView.SetImageBitmap(bitmap);
						}
					}
					
					ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.imageprogressbar);
					progressBar.Visibility = ViewStates.Gone;
				});
			} catch(Exception e) {
				SKAndroidHelper.manageException (e, this);
			}
		}
		
		
		/// <summary>
		/// A failed download is ignored, so the progress bar keeps whatever visibility it had.
		/// </summary>
		public void SKDownloadTaskFailed(SKDownloadTask downloadTask, String error) {}
		
		public void SKDownloadTaskFinishedAnalyze(SKDownloadTask downloadTask, DateTime atTime, String error) { }
		public void SKDownloadTaskStartedDownload(SKDownloadTask downloadTask, DateTime atTime) { }

		// IUrlImageViewCallback
		public void OnLoaded(ImageView imageView, Bitmap loadedDrawable, String url, bool loadedFromCache) {
			// On SDK levels above 19 the header's background turns white once an image has loaded.
			// Both views are null-checked because the callback can arrive after the layout has
			// been torn down by OnBackPressed.
			if ((int)Android.OS.Build.VERSION.SdkInt > 19) { 
				LinearLayout bodyBackground = FindViewById<LinearLayout>(Resource.Id.detailscreen_image_background_layout);
				if(bodyBackground != null) { bodyBackground.SetBackgroundColor(Color.White); }
			}
			ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.imageprogressbar);
			if (progressBar != null) {
				progressBar.Visibility = ViewStates.Gone;
			}
			SKLog.debug("setting image done");
		}

		public void OnLoadedFromListView() {
			// Same effect as OnLoaded for an image already shown in a list. Unlike OnLoaded, the
			// background layout is not null-checked here.
			if ((int)Android.OS.Build.VERSION.SdkInt > 19) { 
				FindViewById<LinearLayout>(Resource.Id.detailscreen_image_background_layout).SetBackgroundColor(Color.White);
			}
			ProgressBar progressBar = FindViewById<ProgressBar>(Resource.Id.imageprogressbar);
			if (progressBar != null) {
				progressBar.Visibility = ViewStates.Gone;
			}
		}
	}
}
