/*
 * Home screen with a grid of main categories and, when banner subcategories exist, a sliding
 * bottom panel. The panel's collapsed strip is an auto-advancing pager with three cells per page,
 * and its expanded state is a full-height grid of the same items. OnCreate measures the screen and
 * system bars and sizes the main grid, then calls loadBanner, which depends on those measurements.
 * A 4-second timer advances the strip and is stopped or restarted around lifecycle, panel and drag
 * events, while DispatchTouchEvent routes gestures over the strip to the active page, the pager or
 * the panel. Taps query AppVociSingleton with this activity as delegate, and the delegate
 * callbacks chain a further query or open a browser, detail or list screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppVociiOS;

using Android.App;
using Android.Content;
using Android.OS;

using Android.Widget;

using SymeNia;
using TaltaDex;
using TaltaDex.Helpers;

using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

using Android.Content.PM;
using Android.Support.V7.App;

using Com.Calrato.Slidinguppanel;
using static Com.Calrato.Slidinguppanel.SlidingUpPanelLayout;
using static Android.Widget.AdapterView;

using Android.Support.V4.View;
using System.Timers;
using Android.Text;


namespace GaldaLio
{
	/// <summary>
	/// SingleTop means a launch aimed at this screen while it is already on top reuses the existing
	/// instance instead of stacking a new one.
	/// </summary>
	[Activity(Label = "AppVoci", Icon = "@drawable/icon", ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, Theme = "@style/CustomActionBarTheme")]
	public class HomeActivity_v9 : AppVociBaseActivity, IPanelSlideListener, AppVociSingletonDbQueryDelegate, ViewPager.IOnPageChangeListener, AppVociSingletonUpdateDbDelegate
	{
		/// <summary>
		/// Data for the main grid, loaded in OnCreate; Gridview_ItemClick indexes it directly with
		/// the clicked cell position.
		/// </summary>
		protected List<Com_partner_shop_category_name> all_categories;

		/// <summary>
		/// Created in loadBanner; while enabled it advances the collapsed pager by one page every 4
		/// seconds, and Stop followed by Start restarts the full countdown.
		/// </summary>
		public System.Timers.Timer viewPagerClosedTimer;
		MyViewPager viewpagerOpened;

		public SlidingUpPanelLayout slideLayout;

		/// <summary>
		/// Height in pixels of the collapsed strip, set in OnCreate to 11% of screen height or 0
		/// when there are no banner items; loadBanner uses it for the panel and strip heights.
		/// </summary>
		public int bottombarheight = 0;

		public LinearLayout linearLayoutGridViewClosed;
		MyViewPager viewpagerClosed;

		public GridView gridViewOpened;
		public LinearLayout linearLayoutGridViewOpened;

		/// <summary>
		/// Banner subcategories shared by the closed pager, the opened grid and both banner click
		/// handlers, so positions from either view index into this one list.
		/// </summary>
		protected List<Com_partner_shop_category> listaSottoCategorieBanner;

		/// <summary>
		/// True while the panel is expanded; it decides what back and the map button do and which
		/// icons OnCreateOptionsMenu shows.
		/// </summary>
		public bool slidePanelOpened = false;
		/// <summary>
		/// Set when the panel is closed by back or the map button and cleared in OnPanelCollapsed;
		/// OnPanelSlide reads it to bring the strip back while sliding down.
		/// </summary>
		public bool closePanelButtonPressed = false;

		int display_width;
		int display_height;
		/// <summary>
		/// Main grid cell size: half the screen width by a third of the height left after the bars
		/// and strip.
		/// </summary>
		int cell_width;
		int cell_height;

		private TaltaDex.SKLocalization loc = TaltaDex.SKLocalization.Instance;
		/// <summary>
		/// Starts at tick zero, so the first back press is always more than 2 seconds after it and
		/// only shows the toast.
		/// </summary>
		private DateTime oldCloseTime = new DateTime(0);


		/// <summary>
		/// Back first collapses an open panel; otherwise it works as a double press, where the
		/// first press shows a toast and a second one within 2 seconds leaves. A third press after
		/// more than 2 seconds shows the toast again and resets the window.
		/// </summary>
		public override void OnBackPressed() {

			try
			{
				if (slidePanelOpened)
				{
					slidePanelOpened = false;
					this.InvalidateOptionsMenu();
					closePanelButtonPressed = true;
					// Setting the state only starts the collapse; OnPanelCollapsed does the
					// remaining cleanup when the animation ends.
					slideLayout.SetPanelState(SlidingUpPanelLayout.PanelState.Collapsed);
				}
				else
				{
					DateTime now = DateTime.Now;
					TimeSpan span = now - oldCloseTime;
					if (span.TotalSeconds > 2)
					{
						string str = loc.localizedString("toast_home_android");
						Toast.MakeText(this, str, ToastLength.Short).Show();
						oldCloseTime = now;
					}
					else
					{
						base.OnBackPressed();
					}
				}
			}
			catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this, false);
			}
		}

		/// <summary>
		/// The HUD is pointed at this activity before anything can show it. The timer restarts here
		/// because OnPause stopped it, and any notification bundle kept by the singleton is opened
		/// on each return to this screen.
		/// </summary>
		protected override void OnResume()
		{
			TaltaDex.UI.SKProgressHud.SharedInstance.ChangeContext(this);
			base.OnResume();
			viewPagerClosedTimer.Start();
			checkNotifications();
		}

		/// <summary>
		/// Runs again after every InvalidateOptionsMenu call, so the icons and action bar view
		/// follow slidePanelOpened. The open panel gets a close icon and hides the up arrow, and
		/// the closed panel gets a near-me icon with a tinted back arrow.
		/// </summary>
		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			try
			{
				var inflater = MenuInflater;
				inflater.Inflate(Resource.Menu.action_menu, menu);
				IMenuItem mapIT = menu.FindItem(Resource.Id.action_map);

				if (slidePanelOpened == true)
				{
					using (Drawable drawable = Resources.GetDrawable(Resource.Drawable.close_icon))
					{
						drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
						mapIT.SetIcon(drawable);
					}
				}
				else
				{
					using (Drawable drawable = Resources.GetDrawable(Resource.Drawable.nearme_icon))
					{
						drawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_mapbutton_color"), PorterDuff.Mode.SrcAtop);
						mapIT.SetIcon(drawable);
					}

					using (Drawable backdrawable = Resources.GetDrawable(Resource.Drawable.back_icon))
					{
						backdrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
						SupportActionBar.SetHomeAsUpIndicator(backdrawable);
					}
				}

				if (slidePanelOpened == true)
				{
					SupportActionBar.SetDisplayHomeAsUpEnabled(false);
					SupportActionBar.SetCustomView(Resource.Layout.actionbarview_homescreen_v1);
				}
				else
				{
					SupportActionBar.SetDisplayHomeAsUpEnabled(true);
					SupportActionBar.SetCustomView(Resource.Layout.actionbarview_homescreen2_v5);
				}
				SupportActionBar.SetHomeButtonEnabled(false);
				SupportActionBar.SetDisplayShowHomeEnabled(false);
			}
			catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this, true);
			}
			return true;
		}

		/// <summary>
		/// Home starts a database refresh whose outcome comes back through
		/// AppVociSingletonUpdateDbSucceded or Failed; it breaks out, so the base class also sees
		/// the item. The map item either closes the open panel through OnBackPressed or opens the
		/// credits screen, and reports the item as handled.
		/// </summary>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{

			try
			{
				switch (item.ItemId)
				{
				
					case Android.Resource.Id.Home:
						{
							TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociiOS.AppVociSingleton.Instance.hud_title, AppVociiOS.AppVociSingleton.Instance.hud_message, true);
							AppVociiOS.AppVociSingleton.Instance.updateDb(this);
						}
						break;
					case Resource.Id.action_map:
						{
							if (slidePanelOpened == true)
							{
								OnBackPressed();
							}
							else
							{
								Intent intent = new Intent(this, typeof(CreditsActivity));
								RunOnUiThread(() =>
								{
									this.StartActivity(intent);
									TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
								});
							}
							return true;
						}
				}
			}
			catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this, true);
			}
			return base.OnOptionsItemSelected(item);
		}


		/// <summary>
		/// Takes the last notification bundle stored by the singleton and opens it when one exists.
		/// </summary>
		protected void checkNotifications()
		{
			Bundle data = AppVociDroidSingleton.Instance.getLastNotificationBundle();
			if (data != null)
			{
				AppVociDroidSingleton.Instance.openNotification(data, false);
			}
		}
		int statusbarheight = 0;
		/// <summary>
		/// Looks up the platform dimension resource for the status bar; 0 is returned when the
		/// identifier is not found or on an error.
		/// </summary>
		public int getStatusBarHeight()
		{
			int result = 0;
			try
			{
				int resourceId = this.Resources.GetIdentifier("status_bar_height", "dimen", "android");
				if (resourceId > 0)
				{
					result = this.Resources.GetDimensionPixelSize(resourceId);
				}
			}
			catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this, false);
			}
			return result;
		}

		int actionbarheight = 0;
		/// <summary>
		/// Resolves the theme's action bar size attribute and converts it to pixels with the
		/// display metrics; 0 is returned when the attribute does not resolve or on an error.
		/// </summary>
		public int getActionBarHeight()
		{
			int result = 0;
			try
			{
				float actionBarHeight = 0;
				DisplayMetrics displayMetrics = new DisplayMetrics();
				this.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);
				TypedValue tv = new TypedValue();
				if (this.Theme.ResolveAttribute(Android.Resource.Attribute.ActionBarSize, tv, true))
				{
					actionBarHeight = TypedValue.ComplexToDimensionPixelSize(tv.Data, displayMetrics);
				}
				result = (int)actionBarHeight;
			}
			catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this, false);
			}
			return result;
		}

		/// <summary>
		/// Runs on a worker thread. It picks the category at the tapped position, shows the HUD and
		/// asks the singleton for its subcategories with this activity as delegate, so the answer
		/// arrives in AppVociSingletonCategoriesList.
		/// </summary>
		private async void Gridview_ItemClick(object sender, ItemClickEventArgs e)
		{
			await Task.Run(() =>
			{
				Com_partner_shop_category_name selected = all_categories[e.Position];
				String categoryTitle = selected.title;
				int categoryID = selected.id;
				TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
				AppVociSingleton.Instance.home_get_Subcategories_With_ID(categoryTitle, categoryID, this);
			});
		}

		/// <summary>
		/// Maps a cell of the collapsed strip to an index in the banner list.
		/// </summary>
		public async void GridViewClosed_ItemClick(object sender, ItemClickEventArgs e)
		{
			await Task.Run(() =>
			{
				try
				{
					// Evaluated as (CurrentItem % numberOfPages) * 3 + Position, because each page
					// holds three cells and the modulo folds the advancing pager index back onto a
					// real page. For example, 4 pages, CurrentItem 9 and cell 2 give 1 * 3 + 2 =
					// 5. The range check skips blank cells on a partly filled last page.
					int pos = viewpagerClosed.CurrentItem % ((HomePagerAdapterClosed)viewpagerClosed.Adapter).numberOfPages * 3 + e.Position;
					if (pos >= 0 && pos < listaSottoCategorieBanner.Count)
					{
						Com_partner_shop_category selected = listaSottoCategorieBanner[pos];
						String categoryID = selected.category_id.ToString();
						String subcatID = selected.id;
						TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
						AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_SubID(categoryID, subcatID, selected.title, this, appVociAction.banner);
					}
				}
				catch (Exception ex) {
					SKAndroidHelper.manageException(ex, this, false);
				}
			});
		}

		/// <summary>
		/// The expanded grid lists the banner items in order, so the tap position is the list
		/// index; the banner action sends the result to the banner branch of
		/// AppVociSingletonShopList2.
		/// </summary>
		public async void GridViewOpened_ItemClick(object sender, ItemClickEventArgs e)
		{
			await Task.Run(() =>
			{
				Com_partner_shop_category selected = listaSottoCategorieBanner[e.Position];
				String categoryID = selected.category_id.ToString();
				String subcatID = selected.id;
				TaltaDex.UI.SKProgressHud.SharedInstance.Show(AppVociSingleton.Instance.hud_title, AppVociSingleton.Instance.hud_message, true);
				AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_SubID(categoryID, subcatID, selected.title, this, appVociAction.banner);
			});
		}


		/// <summary>
		/// System.Timers.Timer raises Elapsed on a pool thread, so the page change is posted to the
		/// UI thread; each tick moves one page forward with smooth scrolling.
		/// </summary>
		private void ViewPagerTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			RunOnUiThread(() =>
			{
				viewpagerClosed.SetCurrentItem(viewpagerClosed.CurrentItem + 1, true);
			});

		}

		/// <summary>
		/// Builds the sliding panel and must run after OnCreate has set bottombarheight, the bar
		/// heights, display_width and the cell size fields.
		/// </summary>
		private void loadBanner()
		{
			slideLayout = FindViewById<SlidingUpPanelLayout>(Resource.Id.sliding_layout);
			RelativeLayout main_layout = FindViewById<RelativeLayout>(Resource.Id.main_layout);

			linearLayoutGridViewClosed = FindViewById<LinearLayout>(Resource.Id.linear_layout_closed_grid_view);
			viewpagerClosed = FindViewById<MyViewPager>(Resource.Id.pager_closed);

			linearLayoutGridViewOpened = FindViewById<LinearLayout>(Resource.Id.linear_layout_grid_view);
			gridViewOpened = FindViewById<GridView>(Resource.Id.gridViewOpened);

			DisplayMetrics displayMetrics = new DisplayMetrics();
			this.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

			slideLayout.PanelHeight = bottombarheight;

			if (gridViewOpened != null)
			{
				ViewGroup.LayoutParams param = gridViewOpened.LayoutParameters;
				// The expanded grid fills the screen below the action bar and status bar.
				param.Height = displayMetrics.HeightPixels - actionbarheight - statusbarheight;
				gridViewOpened.LayoutParameters = param;
			}

			linearLayoutGridViewOpened.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background"));
			gridViewOpened.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background"));

			slideLayout.SetPanelSlideListener(this);
			slideLayout.SetScrollableView(linearLayoutGridViewClosed);
			slideLayout.Overlayed = true;
			// The list is fetched again here; an empty list hides the whole panel.
			listaSottoCategorieBanner = AppVociSingleton.Instance.home_getSubCategoriesForBanner();
			if (listaSottoCategorieBanner.Count == 0)
			{
				slideLayout.SetPanelState(SlidingUpPanelLayout.PanelState.Hidden);
			}

			if (linearLayoutGridViewClosed != null)
			{
				ViewGroup.LayoutParams param = linearLayoutGridViewClosed.LayoutParameters;
				param.Height = bottombarheight;
				linearLayoutGridViewClosed.LayoutParameters = param;
				linearLayoutGridViewClosed.SetBackgroundColor(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background"));
			}

			if (viewpagerClosed != null)
			{
				// These locals shadow the fields only inside this block: three strip cells per
				// page, each about 90% of the strip height. With integer math, 209 gives 209 - 2 *
				// 10 = 189.
				int cell_width = display_width / 3;
				int cell_height = bottombarheight - (bottombarheight / 100 * 10);
				viewpagerClosed.Adapter = new HomePagerAdapterClosed(this, cell_width, cell_height, listaSottoCategorieBanner);
			}
			// Uses the field sizes set in OnCreate, not the strip sizes above.
			gridViewOpened.Adapter = new GridViewOpenedAdapter(this, cell_width, cell_height, listaSottoCategorieBanner);
			gridViewOpened.ItemClick += GridViewOpened_ItemClick;

			// Every state, plus the empty fallback state that matches anything, maps to a
			// transparent drawable, so tapped cells show no highlight.
			StateListDrawable states = new StateListDrawable();
			states.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateActivated }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateActive }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateSelected }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateChecked }, new ColorDrawable(Color.Transparent));
			states.AddState(new[] { Android.Resource.Attribute.StateHovered }, new ColorDrawable(Color.Transparent));
			states.AddState(new int[] { }, new ColorDrawable(Color.Transparent));
			gridViewOpened.Selector = states;

			viewPagerClosedTimer = new System.Timers.Timer(4000);
			viewPagerClosedTimer.Elapsed += ViewPagerTimer_Elapsed;
			// Enabling the timer starts it, so the strip advances from creation on.
			viewPagerClosedTimer.Enabled = true;

			slideLayout.MinFlingVelocity = 20;
		}


		/// <summary>
		/// The order matters: bar heights and bottombarheight are measured before the cell sizes,
		/// and loadBanner runs last because it reads all of them. A base class that flags the
		/// creation as interrupted stops the setup before any layout is set.
		/// </summary>
		protected override void OnCreate(Bundle bundle)
		{
			try
			{
				base.OnCreate(bundle);
				if (isCreateInterrupted) return;
				SetContentView(Resource.Layout.main_layout_v9);

				RelativeLayout main_layout = FindViewById<RelativeLayout>(Resource.Id.main_layout);
				var actionBar = SupportActionBar;
				GridView gridView = FindViewById<GridView>(Resource.Id.gridview);

				StateListDrawable states = new StateListDrawable();
				states.AddState(new[] { Android.Resource.Attribute.StatePressed }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateFocused }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateActivated }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateActive }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateSelected }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateEnabled }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateChecked }, new ColorDrawable(Color.Transparent));
				states.AddState(new[] { Android.Resource.Attribute.StateHovered }, new ColorDrawable(Color.Transparent));
				states.AddState(new int[] { }, new ColorDrawable(Color.Transparent));
				gridView.Selector = states;

				using (GradientDrawable gd = new GradientDrawable())
				{
					gd.SetColor((int)AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background"));
					actionBar.SetBackgroundDrawable(gd);
				}

				if (this.slidePanelOpened)
				{
					actionBar.SetCustomView(Resource.Layout.actionbarview_homescreen_v1);
				}
				else
				{
					actionBar.SetCustomView(Resource.Layout.actionbarview_homescreen2_v5);
				}
				actionBar.SetDisplayShowTitleEnabled(false);
				actionBar.SetDisplayShowCustomEnabled(true);

				ImageView grandeImg = FindViewById<ImageView>(Resource.Id.grande_img);
				grandeImg.SetImageResource(Resource.Drawable.actionbar_collapsed_icon);

				actionBar.SetBackgroundDrawable(new ColorDrawable(AppVociSingleton.setColorFromConfigurationAndroid("homescreen_actionbar_background")));

				using (Drawable backdrawable = Resources.GetDrawable(Resource.Drawable.back_icon))
				{
					backdrawable.SetColorFilter(AppVociSingleton.setColorFromConfigurationAndroid("listscreen2_actionbar_backbutton_searchcollapsed_color"), PorterDuff.Mode.SrcAtop);
					actionBar.SetHomeAsUpIndicator(backdrawable);
				}

				actionBar.Title = SKProperties.GetValue("homescreen_actionbar_title", "Homescreen");

				listaSottoCategorieBanner = AppVociSingleton.Instance.home_getSubCategoriesForBanner();
				DisplayMetrics displayMetrics = new DisplayMetrics();
				this.WindowManager.DefaultDisplay.GetMetrics(displayMetrics);

				actionbarheight = getActionBarHeight();
				statusbarheight = getStatusBarHeight();


				if (listaSottoCategorieBanner.Count > 0)
				{
					// Integer division first: a screen 1920 px high gives 19 * 11 = 209 px.
					bottombarheight = (displayMetrics.HeightPixels / 100) * 11;
				}
				else
				{
					bottombarheight = 0;
					gridView.SetPadding(0, 0, 0, 0);
				}

				display_width = displayMetrics.WidthPixels;
				// Height left for the main grid. For example, 1920 - 168 action bar - 72 status
				// bar - 209 strip = 1471, so cells are 1471 / 3 = 490 px high and 1080 / 2 = 540
				// px wide.
				display_height = displayMetrics.HeightPixels - actionbarheight - statusbarheight - bottombarheight;

				cell_width = (display_width / 2);
				cell_height = (display_height / 3);

				all_categories = AppVociSingleton.Instance.home_getAllDbCategories();
				gridView.Adapter = new HomeAdapter_v9(this, cell_width, cell_height, all_categories);
				gridView.ItemClick += Gridview_ItemClick;

				loadBanner();

				// The welcome screen is started on top of the home screen at every creation, and
				// the HUD is hidden at the same time.
				Intent welcomeIntent = new Intent(this, typeof(WelcomeActivity));
				RunOnUiThread(() =>
				{
					this.StartActivity(welcomeIntent);
					TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
				});

			}
			catch (Exception ex)
			{
				SKAndroidHelper.manageException(ex, this, false);
			}

		}


        #region -------------- Banner panel and touch handling


        protected override void OnPause()
		{
			base.OnPause();
			// Passing zero for both animations turns off the transition when leaving this screen.
			OverridePendingTransition(0, 0);
			// The timer is paused whenever the screen is not in front and started again in
			// OnResume and OnRestart, so pages don't advance in the background.
			viewPagerClosedTimer.Stop();
		}

		protected override void OnStop()
		{
			base.OnStop();
			viewPagerClosedTimer.Stop();
		}

		protected override void OnRestart()
		{
			base.OnRestart();
			viewPagerClosedTimer.Start();
		}

		/// <summary>
		/// Any scroll movement restarts the 4-second countdown, so an automatic advance never
		/// follows a manual swipe right away.
		/// </summary>
		public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
		{
			viewPagerClosedTimer.Stop();
			viewPagerClosedTimer.Start();
		}

		View mTouchTarget;
		int mPreviousState;
		/// <summary>
		/// mTouchTarget becomes the pager when scrolling leaves idle for dragging, and is cleared
		/// when a scroll ends in idle or settling. The timer is restarted on every change and then
		/// stopped while dragging, so it runs again once the pager is idle.
		/// </summary>
		public void OnPageScrollStateChanged(int state)
		{
			if (mPreviousState == ViewPager.ScrollStateIdle)
			{
				if (state == ViewPager.ScrollStateDragging)
				{
					mTouchTarget = this.viewpagerClosed;
				}
			}
			else if (state == ViewPager.ScrollStateIdle || state == ViewPager.ScrollStateSettling) { mTouchTarget = null; }
			mPreviousState = state;

			viewPagerClosedTimer.Stop();
			viewPagerClosedTimer.Start();
			if (state == ViewPager.ScrollStateIdle)
			{
				viewPagerClosedTimer.Start();
			}
			else if (state == ViewPager.ScrollStateDragging)
			{
				viewPagerClosedTimer.Stop();
			}
		}

		public void OnPageSelected(int position)
		{
		}

		public void OnPanelAnchored(View p0)
		{
		}

		/// <summary>
		/// Restores the collapsed state: the countdown restarts, the strip is shown and made the
		/// panel's scrollable view, and touch on the panel is enabled again. The menu is refreshed,
		/// and the expanded grid goes back to its first row for the next opening.
		/// </summary>
		public void OnPanelCollapsed(View p0)
		{
			viewPagerClosedTimer.Stop();
			viewPagerClosedTimer.Start();
			linearLayoutGridViewClosed.Visibility = ViewStates.Visible;
			slideLayout.SetScrollableView(linearLayoutGridViewClosed);
			slidePanelOpened = false;
			this.InvalidateOptionsMenu();
			closePanelButtonPressed = false;
			slideLayout.TouchEnabled = true;
			gridViewOpened.SmoothScrollToPositionFromTop(0, 0);
		}

		/// <summary>
		/// The strip is removed from layout and the timer stopped while the grid covers the screen.
		/// With panel touch disabled, the panel can be closed only through back or the map button.
		/// </summary>
		public void OnPanelExpanded(View p0)
		{
			viewPagerClosedTimer.Stop();
			linearLayoutGridViewClosed.Visibility = ViewStates.Gone;
			slidePanelOpened = true;
			slideLayout.SetScrollableView(null);
			this.InvalidateOptionsMenu();
			slideLayout.TouchEnabled = false;
		}

		public void OnPanelHidden(View p0)
		{
		}

		/// <summary>
		/// p1 is the slide offset and cross-fades the two views: at 0.25 the strip has alpha 0.75
		/// and the grid 0.25. The strip is made visible again when sliding starts from the expanded
		/// state, where it was Gone.
		/// </summary>
		public void OnPanelSlide(View view, float p1)
		{
			if (slidePanelOpened || closePanelButtonPressed) { linearLayoutGridViewClosed.Visibility = ViewStates.Visible;	}
			linearLayoutGridViewClosed.Alpha = 1 - p1;
			FindViewById<GridView>(Resource.Id.gridViewOpened).Alpha = p1;
		}

		/// <summary>
		/// Delegate callback after a category's subcategories are loaded. The returned list is not
		/// used: the shops of the whole category are requested with an empty subcategory id and the
		/// forward action.
		/// </summary>
		public void AppVociSingletonCategoriesList(AppVociSingleton singleton, List<Com_partner_shop_category> categories, string sectionName, int categoryId)
		{
			AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat1Selected, categoryId);
			string categoryIdString = categoryId.ToString();
			string subcatID = "";
			AppVociSingleton.Instance.lista1_get_Mobiles_With_ID_SubID(categoryIdString, subcatID, sectionName, this, appVociAction.forward);
		}

		public void AppVociSingletonShopList(AppVociSingleton singleton, List<Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle)
		{
		}

		/// <summary>
		/// The action decides the outcome. Forward looks only at the first shop and opens nothing
		/// when there are none. Banner handles exactly one shop the same way, and any other count,
		/// zero included, opens the list screen.
		/// </summary>
		public void AppVociSingletonShopList2(AppVociSingleton singleton, List<Com_partner_shop_mobile> shopMobiles, string categoryId, string subgroupId, string subgroupTitle, appVociAction action)
		{
			Intent intent = null;
			if (action == appVociAction.forward)
			{
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat2Selected, categoryId, subgroupId);
				// Only the first shop decides the outcome. A list with no entries opens nothing.
				if (shopMobiles.Count > 0 && shopMobiles[0] != null)
				{
					// Type "B" with a link opens the browser. An empty link, or any other type,
					// opens the detail screen with the shop serialized by the singleton.
					if (shopMobiles[0].direct_link_type == "B")
					{
						if (shopMobiles[0].direct_link != "")
						{
							var uri = string.Empty;
							var browserIntent = new Intent(Intent.ActionView);

							if (shopMobiles[0].direct_link.StartsWith("http://") || shopMobiles[0].direct_link.StartsWith("https://"))
							{
								uri = shopMobiles[0].direct_link;
							}
							else
							{
								uri = "http://" + shopMobiles[0].direct_link;
							}

							browserIntent.SetData(Android.Net.Uri.Parse(uri));

							try
							{
								this.StartActivity(browserIntent);
							}
							catch (Exception ex)
							{
								// StartActivity throws when no app can handle the view intent, and
								// the user gets a toast instead.
								Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
							}
						}
						else
						{
							string archivedShop = singleton.storeObject(shopMobiles[0]);
							intent = new Android.Content.Intent(this, typeof(DetailActivity_v2));
							intent.PutExtra("data", archivedShop);
						}
					}
					else
					{
						string archivedShop = singleton.storeObject(shopMobiles[0]);
						intent = new Android.Content.Intent(this, typeof(DetailActivity_v2));
						intent.PutExtra("data", archivedShop);
					}
				}
			}
			else if (action == appVociAction.banner)
			{
				AppVociSingleton.Instance.logger.logUserOperation(SKStoreLocatorLogOperation.Cat2Selected, categoryId, subgroupId);
				if (shopMobiles.Count == 1)
				{
					if (shopMobiles[0] != null)
					{
						if (shopMobiles[0].direct_link_type == "B")
						{
							if (shopMobiles[0].direct_link != "")
							{
								var uri = string.Empty;
								var browserIntent = new Intent(Intent.ActionView);
								if (shopMobiles[0].direct_link.StartsWith("http://") || shopMobiles[0].direct_link.StartsWith("https://"))
								{
									uri = shopMobiles[0].direct_link;
								}
								else
								{
									uri = "http://" + shopMobiles[0].direct_link;
								}
								browserIntent.SetData(Android.Net.Uri.Parse(uri));
								try
								{
									this.StartActivity(browserIntent);
								}
								catch (Exception ex)
								{
									Toast.MakeText(this, loc.localizedString("toast_no_browser_intent"), ToastLength.Short).Show();
								}
							}
							else
							{
								string archivedShop = singleton.storeObject(shopMobiles[0]);
								intent = new Android.Content.Intent(this, typeof(DetailActivity_v2));
								intent.PutExtra("data", archivedShop);
							}
						}
						else
						{
							string archivedShop = singleton.storeObject(shopMobiles[0]);
							intent = new Android.Content.Intent(this, typeof(DetailActivity_v2));
							intent.PutExtra("data", archivedShop);
						}
					}
				}
				else
				{
					// The list screen receives two strings: the subgroup title first, then the
					// serialized shop list.
					string archivedShopList = singleton.storeObject(shopMobiles);
					intent = new Android.Content.Intent(this, typeof(ListActivity2_v2));
					List<String> sectionAndlist = new List<String>
					{
						subgroupTitle,
						archivedShopList
					};
					intent.PutStringArrayListExtra("data", sectionAndlist);
				}
			}
			// intent stays null in the browser case and when nothing matched, so then only the HUD
			// is hidden; it is hidden after every call.
			RunOnUiThread(() =>
			{
				if (intent != null) { this.StartActivity(intent); }
				TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
			});
		}


		/// <summary>
		/// Returns the view's bounds in screen coordinates, from its on-screen location and size.
		/// </summary>
		protected Rect findRootHitRect(View v)
		{
			int[] loc = new int[2];

			v.GetLocationOnScreen(loc);
			Rect hitRect = new Rect();

			hitRect.Left = loc[0];
			hitRect.Top = loc[1];
			hitRect.Right = v.Width + hitRect.Left;
			hitRect.Bottom = v.Height + hitRect.Top;
			return hitRect;
		}

		/// <summary>
		/// Subtracts the rect's top-left corner, so activity coordinates become coordinates local
		/// to the strip. A touch at (300, 1800) over a strip starting at (0, 1700) becomes (300,
		/// 100).
		/// </summary>
		protected MotionEvent ConvertTouchEvent(MotionEvent ev, Rect r)
		{
			int x = (int)ev.GetX() - r.Left;
			int y = (int)ev.GetY() - r.Top;
			return MotionEvent.Obtain(ev.DownTime, ev.EventTime, ev.Action, x, y, ev.MetaState);
		}

		/// <summary>
		/// The page view the pager adapter currently reports as active, or null when there is no
		/// pager.
		/// </summary>
		protected View getActivePagerView()
		{
			if (viewpagerClosed != null)
			{
				return ((HomePagerAdapterClosed)viewpagerClosed.Adapter).activeView;
			}
			return null;
		}
		/// <summary>
		/// Gesture state shared across calls to DispatchTouchEvent. evInitial is the copied down
		/// event and is non-null only while a gesture over the strip is in progress.
		/// </summary>
		Rect evHitRect = null;
		Android.Views.View evTouchTarget = null;
		MotionEvent evInitial = null;
		bool evNeedsDispatch = false;
		bool evNeedsCancel = false;

		/// <summary>
		/// Takes over gestures that start inside the visible strip and decides who receives them.
		/// Moves under 10 px on both axes count as a tap on the active page, a mostly horizontal
		/// move goes to the pager, and a mostly vertical one goes to the sliding panel.
		/// </summary>
		public override bool DispatchTouchEvent(MotionEvent ev)
		{
			// Computed once on the first touch and never refreshed, so it keeps the strip position
			// from that moment.
			if (evHitRect == null) { evHitRect = findRootHitRect(this.viewpagerClosed); }

			// Normal dispatch applies when the strip is hidden, to events outside a tracked
			// gesture, and to a down that lands outside the strip.
			if (this.linearLayoutGridViewClosed.Visibility != ViewStates.Visible || (ev.Action != MotionEventActions.Down && evInitial == null)
				|| (evInitial == null && !evHitRect.Contains((int)ev.GetX(), (int)ev.GetY())))
			{
				return base.DispatchTouchEvent(ev);
			}

			try
			{
				switch (ev.Action)
				{
					case MotionEventActions.Down:
						{
							evTouchTarget = null;
							evInitial = MotionEvent.Obtain(ev);
							viewPagerClosedTimer.Stop();
						}
						break;
					case MotionEventActions.Move:
						{
							if (evInitial != null)
							{
								float evX = ev.GetX();
								float evY = ev.GetY();

								// Distances are measured from the initial down, not from the
								// previous move.
								double x = Math.Abs(evX - evInitial.GetX());
								double y = Math.Abs(evY - evInitial.GetY());

								if (x < 10 && y < 10)
								{
									evTouchTarget = getActivePagerView();
									evNeedsDispatch = true;
									evNeedsCancel = false;
								}
								else
								{
									evNeedsCancel = true;
									// Once the gesture is assigned to the pager or the panel, the
									// direction is not decided again.
									if (evTouchTarget != viewpagerClosed && evTouchTarget != slideLayout)
									{
										if (x > y)
										{
											evTouchTarget = viewpagerClosed;
											evNeedsDispatch = false;
										}
										else
										{
											// The stored down is replayed through normal dispatch
											// so the sliding panel sees where the vertical drag
											// began.
											base.DispatchTouchEvent(evInitial);

											evTouchTarget = slideLayout;
											evNeedsDispatch = false;
										}
									}
								}
							}
						}
						break;
					case MotionEventActions.Up:
						{
							// A target is still null on up only when no move arrived, so the
							// gesture is handled as a tap on the active page.
							if (evTouchTarget == null)
							{
								evTouchTarget = getActivePagerView();
								evNeedsDispatch = true;
							}
							else if (evNeedsCancel)
							{
								//After sending the press down event we need to cancel the chained event so
								//the next time around down touch is correct
								View activePagerView = getActivePagerView();

								if (activePagerView != null)
								{
									if (evInitial != null)
									{
										MotionEvent cancelMotion = MotionEvent.Obtain(evInitial.DownTime, evInitial.EventTime, MotionEventActions.Cancel, evInitial.GetX(), evInitial.GetY(), ev.MetaState);
										activePagerView.DispatchTouchEvent(ConvertTouchEvent(cancelMotion, evHitRect));
									}
								}
							}

							viewPagerClosedTimer.Stop();
							viewPagerClosedTimer.Start();
						}
						break;
				}

				// One flag is kept for each receiver in the fallback branch; the event counts as
				// handled if any of them used it.
				bool handled1 = false;
				bool handled2 = false;
				bool handled3 = false;

				if (evTouchTarget != null)
				{
					if (this.evNeedsDispatch)
					{
						// Dispatch goes to the active page view, which needs coordinates local to
						// the strip, while the pager and the panel get the raw event.
						handled1 = evTouchTarget.DispatchTouchEvent(ConvertTouchEvent(ev, evHitRect));
					}
					else
					{
						handled1 = evTouchTarget.OnTouchEvent(ev);
					}
				}
				else
				{
					// With no target yet, as on a down, all three receivers get the event so each
					// can track the start of the gesture.
					handled1 = this.viewpagerClosed.OnTouchEvent(ev);
					handled2 = this.slideLayout.OnTouchEvent(ev);
					View activePagerView = getActivePagerView();
					if (activePagerView != null)
					{
						handled3 = activePagerView.DispatchTouchEvent(ConvertTouchEvent(ev, evHitRect));
					}
				}

				if (ev.Action == MotionEventActions.Up || ev.Action == MotionEventActions.Cancel)
				{
					// Clearing evInitial ends the gesture, so the next event has to be a down
					// inside the strip to be tracked again.
					evInitial = null;
				}

				return handled1 || handled2 || handled3;
			}
			catch (Exception ex) {

			}
			// Reached only after an exception, and then the event is reported as handled.
			return true;
		}

        #endregion

        #region -------------- AppVociSingletonUpdateDbDelegate --------------
        /// <summary>
        /// The database refresh finished: the activity finishes and starts again from its own
        /// intent with ClearTop and no animations, so it is rebuilt from the updated data.
        /// </summary>
        public void AppVociSingletonUpdateDbSucceded(AppVociSingleton singleton)
		{
			TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
			Android.Content.Intent intent = this.Intent;
			intent.AddFlags(ActivityFlags.ClearTop);
			this.Finish();
			this.OverridePendingTransition(0, 0);
			this.StartActivity(intent);
			this.OverridePendingTransition(0, 0);
		}

		/// <summary>
		/// On failure the HUD is hidden and the current screen stays as it is.
		/// </summary>
		public void AppVociSingletonUpdateDbFailed(AppVociSingleton singleton, string error)
		{
			TaltaDex.UI.SKProgressHud.SharedInstance.Hide(true);
		}
        #endregion

    }
}

// namespace AppVoci
