/*
 * Backs an Android list of events that is split into an upcoming section and a past section, each
 * preceded by a blank item that is drawn as a title row. initDataSources filters allEvents by
 * publication window, splits them by end time, builds realSource and writes the title positions
 * into the activity. GetItemViewType reads those positions back from the activity, so
 * initDataSources must run before the list asks for rows. GetView inflates or reuses one of three
 * layouts per view type and caches child lookups in a holder kept in the view's Tag. Image rows
 * start an asynchronous URL image load whose completion comes back through OnLoaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using Koush;
using Android.Graphics;
using Android.App;
using static Android.Widget.Filter;
using TaltaDex;
using SymeNia;
using AppVociiOS;

namespace GaldaLio
{
	public class ListEventsAdapter_v2 : BaseAdapter<Com_partner_event_mobile>, IUrlImageViewCallback
	{
		/// <summary>
		/// Unfiltered input; initDataSources reads it on every rebuild, and clearBmpCache sizes its
		/// array from it.
		/// </summary>
		public List<Com_partner_event_mobile> allEvents;

		/// <summary>
		/// Allocated in the constructor with one slot per row of realSource, and reallocated by
		/// clearBmpCache.
		/// </summary>
		Bitmap[] events_bmp;
		Bitmap placeholder;

		/// <summary>
		/// Replaces the bitmap array with a new one sized to allEvents plus one slot, and drops the
		/// placeholder reference.
		/// </summary>
		public void clearBmpCache () {
			events_bmp = new Bitmap[allEvents.Count+1];
			placeholder = null;
		}

		/// <summary>
		/// Must match the values GetItemViewType returns (0 title, 1 image row, 2 text-only row),
		/// because Android requires every view type to lie in the range zero to this count minus
		/// one.
		/// </summary>
		public override int ViewTypeCount
		{
			get { return 3; }
		}

		SKLocalization loc = SKLocalization.Instance;
		ListEventsActivity_v2 context;

		SKDownloadScheduler downloadScheduler = new SKDownloadScheduler();
		Dictionary<SKDownloadTask, MyViewHolder_image> dict = new Dictionary<SKDownloadTask, MyViewHolder_image> ();
		Dictionary<SKDownloadTask, int> download_dict = new Dictionary<SKDownloadTask, int> ();

		/// <summary>
		/// realSource holds the rows in display order: an optional title item, the upcoming events,
		/// an optional title item, then the past events.
		/// </summary>
		public List<Com_partner_event_mobile> newEvents = new List<Com_partner_event_mobile>();
		public List<Com_partner_event_mobile> pastEvents = new List<Com_partner_event_mobile>();
		public List<Com_partner_event_mobile> realSource = new List<Com_partner_event_mobile>();

		/// <summary>
		/// Recomputed each time an image row is inflated, and used as that row's image height.
		/// </summary>
		float right_width_cell_px;
		float right_height_cell_px;

		/// <summary>
		/// initDataSources runs before events_bmp is allocated, so the array length counts the
		/// title rows too.
		/// </summary>
		public ListEventsAdapter_v2(ListEventsActivity_v2 context, List<Com_partner_event_mobile> allEvents) : base()
		{
			this.context = context;
			this.allEvents = allEvents;
			initDataSources ();
			events_bmp = new Bitmap[realSource.Count];
		}

		/// <summary>
		/// The row id is just the position, so ids change whenever realSource is rebuilt.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}

		public override Com_partner_event_mobile this[int position]
		{
			get { return realSource[position]; }
		}

		public override int Count
		{
			get { return realSource.Count; }
		}

		/// <summary>
		/// Position checks come first because the blank title items have no image_1. The sentinels
		/// -1 and -2 never equal a real index. If an exception occurs, it is reported and the row
		/// falls back to type 0.
		/// </summary>
		public override int GetItemViewType(int position)
		{
			int itemViewType = 0;

			try {
				if (position == context.positionOfFirstTitle || position == context.positionOfSecondTitle)
				{
					itemViewType = 0;
				}
				else if (realSource[position].image_1 != null)
				{
					if (realSource[position].image_1 != "")
					{
						itemViewType = 1;
					}
					else {
						itemViewType = 2;
					}
				} else {
					itemViewType = 2;
				}
			} catch (Exception ex) {
				SKAndroidHelper.manageException(ex, this.context, true);
			}

			return itemViewType;
		}

		public void initDataSources () {
			// Clearing first lets repeated calls rebuild from allEvents instead of appending
			// duplicates.
			newEvents.Clear ();
			pastEvents.Clear ();
			realSource.Clear ();

			foreach (Com_partner_event_mobile e in allEvents) {
				
				// Takes the date part from one field and the time of day from another; for
				// example, a date_start at midnight with a time_start of 14:30 gives a start of
				// 14:30 on that day. The casts throw if a nullable field is null.
				DateTime startDate = ((DateTime)e.date_start).Date + ((DateTime)e.time_start).TimeOfDay;
				DateTime endDate = ((DateTime)e.date_end).Date + ((DateTime)e.time_end).TimeOfDay;
				DateTime publicationStartDate = ((DateTime)e.date_start_publication).Date + ((DateTime)e.time_start_publication).TimeOfDay;
				// The deadline is used as stored, including its own time of day.
				DateTime publicationEndDate = (DateTime)e.deadline;

				int validDateForScreen = DateTime.Compare(publicationStartDate, DateTime.Now);
				// Compares today's midnight, not the current time, with the deadline, so an event
				// whose deadline falls at any hour today still passes.
				int validDateForPublication = DateTime.Compare (DateTime.Today, publicationEndDate);
				int validNewEventDate = DateTime.Compare (endDate, DateTime.Now);

				// Events outside the publication window are dropped entirely and appear in neither
				// section.
				if (validDateForScreen <= 0 && validDateForPublication <= 0) {
					// An end time strictly after now counts as upcoming; an end time equal to or
					// before now counts as past.
					if (validNewEventDate > 0) {
						newEvents.Add (e);
					} else {
						pastEvents.Add (e);
					}
				}
			}

			if (newEvents.Count > 0) {
				// A blank event stands in for the section header; GetItemViewType recognises it
				// only by its position.
				realSource.Add (new Com_partner_event_mobile());
			}

			realSource.AddRange(newEvents);

			if (pastEvents.Count > 0) {
				realSource.Add (new Com_partner_event_mobile ());
			}

			realSource.AddRange(pastEvents);

			// The activity receives this same list object, not a copy.
			context.realSource = realSource;

			// Example: 3 upcoming and 2 past events give [T, n, n, n, T, p, p], so the first title
			// is at 0 and the second at 3+1=4. With no upcoming events and 2 past events, the
			// first title is -1 and the second is 0.
			if (newEvents.Count > 0) {
				context.positionOfFirstTitle = 0;
				if (pastEvents.Count > 0) {
					context.positionOfSecondTitle = newEvents.Count + 1;
				}
				else {
					context.positionOfSecondTitle = -2;
				}
			}
			else {
				context.positionOfFirstTitle = -1;
				if (pastEvents.Count > 0) {
					context.positionOfSecondTitle = newEvents.Count;
				}
				else {
					context.positionOfSecondTitle = -2;
				}
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;
			try {
				MyViewHolder_image holder_image;
				MyViewHolder_noimage holder_noimage;
				MyViewHolder_title holder_title;

				// Recomputed from newEvents here instead of being read from the activity. The
				// values agree whenever the past section exists.
				int title1_pos = 0;
				int title2_pos = 0;
				if (newEvents.Count == 0) {
					title1_pos = -1; title2_pos = 0;
				}
				else {
					title1_pos = 0; title2_pos = newEvents.Count + 1;
				}

				int rowType = GetItemViewType (position);

				var item = realSource [position];

				if (rowType == 0) {
					//ho una cella titolo

					if (view == null) {
						// Inflated without a parent, which is why the layout parameters are
						// assigned explicitly right below.
						view = context.LayoutInflater.Inflate (Resource.Layout.cellTitleLayout_v2, null);
						holder_title = new MyViewHolder_title ();
						holder_title.custom_cell_container = view.FindViewById<LinearLayout> (Resource.Id.custom_cell_container);
						holder_title.parteinferiore = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore);
						holder_title.parteinferiore1 = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore1);

						holder_title.titolo = view.FindViewById<TextView> (Resource.Id.titolo);
						view.Tag = holder_title;
						holder_title.custom_cell_container.LayoutParameters = new AbsListView.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("celltitle_container_height"));
					} else {
						holder_title = (MyViewHolder_title)view.Tag;
					}

					// Text is only written on a match; a recycled view otherwise keeps its
					// previous title.
					if (position == title1_pos) {
						holder_title.titolo.Text = loc.localizedString ("header_title1");
					} else if (position == title2_pos) {
						holder_title.titolo.Text = loc.localizedString ("header_title2");
					}
				}
				else if (rowType == 1) {
					//ho una cella con immagine e testo

					if (view == null) {
						view = context.LayoutInflater.Inflate (Resource.Layout.eventsRow2_v2, null);

						holder_image = new MyViewHolder_image ();
						holder_image.custom_cell_container = view.FindViewById<LinearLayout> (Resource.Id.custom_cell_container);
						holder_image.custom_image_container = view.FindViewById<LinearLayout> (Resource.Id.custom_image_container);
						holder_image.immagine = view.FindViewById<ImageView> (Resource.Id.immagine);
						holder_image.parteinferiore = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore);

						holder_image.parteinferiore1 = view.FindViewById<TextView> (Resource.Id.parteinferiore1);
						holder_image.parteinferiore2 = view.FindViewById<TextView> (Resource.Id.parteinferiore2);

						holder_image.parteinferiore3 = view.FindViewById<RelativeLayout> (Resource.Id.parteinferiore3);
						holder_image.label31 = view.FindViewById<TextView> (Resource.Id.label31);
						holder_image.label32 = view.FindViewById<TextView> (Resource.Id.label32);
						holder_image.progressbar = view.FindViewById<ProgressBar> (Resource.Id.progressBar1);
						holder_image.layoutborders = view.FindViewById<LinearLayout> (Resource.Id.layoutborders);

						view.Tag = holder_image;
						// The progress bar is hidden both on creation and on reuse, so a recycled
						// row never shows a leftover spinner.
						holder_image.progressbar.Visibility = ViewStates.Invisible;

						holder_image.immagine.SetScaleType (ImageView.ScaleType.CenterCrop);

						// Before the first layout pass the list width can be 0, so the screen
						// width is used instead.
						float parentViewWidht = context.FindViewById<ListView> (Resource.Id.listView1).Width;
						if (parentViewWidht < 0.1f) {
							parentViewWidht = SKAndroidHelper.getScreenSize(this.context).X;
						}
						float totalMarginDP = AppVociSingleton.convertDpToPx ((int)(AppVociSingleton.setFloatFromConfiguration ("listscreen2_cellimage_textcontainer_padding_left") + AppVociSingleton.setFloatFromConfiguration ("listscreen2_cellimage_textcontainer_padding_right")));

						right_width_cell_px = parentViewWidht - totalMarginDP;
						// Keeps a 640:390 aspect ratio. For example, a width of 1040 px after
						// margins gives 1040/640*390 = 633.75, which becomes 633 px after the int
						// cast below.
						right_height_cell_px = right_width_cell_px / 640f * 390f;
						holder_image.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);
						// A nonzero configured height replaces the computed one; the same override
						// is applied to layoutborders.
						if (AppVociSingleton.setIntFromConfiguration ("listscreen2_cellimage_imagecontainer_height") != 0) {
							holder_image.custom_image_container.LayoutParameters = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("listscreen2_cellimage_imagecontainer_height"));
						}
						holder_image.layoutborders.LayoutParameters = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, (int)right_height_cell_px);
						if (AppVociSingleton.setIntFromConfiguration ("listscreen2_cellimage_imagecontainer_height") != 0) {
							holder_image.layoutborders.LayoutParameters = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("listscreen2_cellimage_imagecontainer_height"));
						}

					} else {
						holder_image = (MyViewHolder_image)view.Tag;
						holder_image.progressbar.Visibility = ViewStates.Invisible;
					}

					IUrlImageViewCallback callback = this;

					if (item.image_1 != null) {
						if (item.image_1 != "") {
							// The escaped name is used both for the cache path and for the service
							// address. The placeholder drawable stays visible until the load
							// completes and calls back into OnLoaded.
							string itemImageEscaped = Uri.EscapeUriString (item.image_1);
							string imageUri = AppVociSingleton.getServiceAddressForImage (AppVociSingleton.getShopImageCachePath(itemImageEscaped), itemImageEscaped);
							UrlImageViewHelper.SetUrlDrawable (holder_image.immagine, imageUri, Resource.Drawable.placeholder_evento, callback);
						}
					}

					DateTime startDate = ((DateTime)item.date_start).Date + ((DateTime)item.time_start).TimeOfDay;

					holder_image.parteinferiore1.Text = item.title;

					// Upcoming events occupy positions 1 to newEvents.Count, just after the first
					// title. Past rows always sit above that range, even when there are no
					// upcoming events and the past title is at 0.
					if (position <= newEvents.Count) {
						// An upcoming event that has already started shows the "now" label instead
						// of its start date.
						if (DateTime.Compare (DateTime.Now, startDate) >= 0) {
							holder_image.label31.Text = loc.localizedString ("event_now");
						}
						else {
							holder_image.label31.Text = SKUtils.dateToString (item.date_start);
						}
					} else {
						holder_image.label31.Text = loc.localizedString ("event_past");
					}

					// This text is always empty here, so the check below always hides
					// parteinferiore2.
					holder_image.parteinferiore2.Text = "";
						
					string formattedDistance = "";
					// A distance is shown only when it is nonzero and the coordinates are not both
					// zero. For example, 850 gives "850 m"; values of 1000 and above are shown in
					// kilometres rounded to two decimals. ToString follows the current culture's
					// decimal separator.
					if (item.distance != 0 && (item.latitude != 0 || item.longitude != 0)) {

						double km = item.distance / 1000;
						if (km < 1) {
							formattedDistance = Math.Round (item.distance, 0).ToString() + " m";
						} else {
							formattedDistance = Math.Round (km, 2).ToString() +  " Km";
						}

					}
					holder_image.label32.Text = formattedDistance;

					if (holder_image.parteinferiore2.Text == "") {
						holder_image.parteinferiore2.Visibility = ViewStates.Gone;
					} else {
						holder_image.parteinferiore2.Visibility = ViewStates.Visible;
					}

					// The whole date/distance strip collapses when both labels are empty.
					if (holder_image.label31.Text == "" && holder_image.label32.Text == "") {
						holder_image.parteinferiore3.Visibility = ViewStates.Gone;
					}
					else {
						holder_image.parteinferiore3.Visibility = ViewStates.Visible;
					}

				} else if (rowType == 2) {

					//ho una cella solo con testo

					if (view == null)
					{
						view = context.LayoutInflater.Inflate(Resource.Layout.eventsRow2b_v2, null);

						holder_noimage = new MyViewHolder_noimage ();
						holder_noimage.custom_cell_container = view.FindViewById<LinearLayout> (Resource.Id.custom_cell_container);
						holder_noimage.parteinferiore = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore);
						holder_noimage.parteinferiore1 = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore1);
						holder_noimage.parteinferiore2 = view.FindViewById<RelativeLayout> (Resource.Id.parteinferiore2);
						holder_noimage.parteinferiore3 = view.FindViewById<LinearLayout> (Resource.Id.parteinferiore3);
						holder_noimage.titolo = view.FindViewById<TextView> (Resource.Id.titolo);
						holder_noimage.indirizzo = view.FindViewById<TextView> (Resource.Id.indirizzo);
						holder_noimage.distanza = view.FindViewById<TextView> (Resource.Id.distanza);
						holder_noimage.descrizione = view.FindViewById<TextView> (Resource.Id.descrizione);
						view.Tag = holder_noimage;
						// The text-only row takes its fixed height from configuration, so its
						// height does not depend on the list width.
						holder_noimage.custom_cell_container.LayoutParameters = new AbsListView.LayoutParams (ViewGroup.LayoutParams.MatchParent, AppVociSingleton.setDpFromConfigurationAndConvertInPx ("listscreen2_cell_imagecontainer_height"));
					}
					else
					{
						holder_noimage = (MyViewHolder_noimage)view.Tag;
					}

					DateTime startDate = ((DateTime)item.date_start).Date + ((DateTime)item.time_start).TimeOfDay;

					holder_noimage.titolo.Text = item.title;
					// Uses the same position rule as the image row to choose between a start date,
					// the "now" label and the past label.
					if (position <= newEvents.Count) {
						if (DateTime.Compare (DateTime.Now, startDate) >= 0) {
							holder_noimage.indirizzo.Text = loc.localizedString ("event_now");
						}
						else {
							holder_noimage.indirizzo.Text = SKUtils.dateToString (item.date_start);
						}
					} else {
						holder_noimage.indirizzo.Text = loc.localizedString ("event_past");
					}

					// The description is always cleared, so parteinferiore3 is always hidden for
					// these rows.
					holder_noimage.descrizione.Text = "";

					string formattedDistance = "";
					if (item.distance != 0 && (item.latitude != 0 || item.longitude != 0)) {

						double km = item.distance / 1000;
						if (km < 1) {
							formattedDistance = Math.Round (item.distance, 0).ToString() + " m";
						} else {
							formattedDistance = Math.Round (km, 2).ToString() +  " Km";
						}

					}
					holder_noimage.distanza.Text = formattedDistance;

					if (holder_noimage.indirizzo.Text == "" && holder_noimage.distanza.Text == "") {
						holder_noimage.parteinferiore2.Visibility = ViewStates.Gone;
					} else {
						holder_noimage.parteinferiore2.Visibility = ViewStates.Visible;
					}

					if (holder_noimage.descrizione.Text == "") {
						holder_noimage.parteinferiore3.Visibility = ViewStates.Gone;
					} else {
						holder_noimage.parteinferiore3.Visibility = ViewStates.Visible;
					}
				} 
			} catch (Exception ex) {
				// Exceptions are reported instead of thrown. The returned view may then be the
				// unmodified convertView, or null if inflation never happened.
				SKAndroidHelper.manageException(ex, this.context, true);
			}
				return view;
		}

		/// <summary>
		/// Caches the child views found once at inflation. It derives from Java.Lang.Object so it
		/// can be stored in View.Tag and read back when the view is recycled.
		/// </summary>
		protected class MyViewHolder_image : Java.Lang.Object
		{
			public LinearLayout custom_cell_container {get; set;}
			public LinearLayout custom_image_container {get; set;}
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
		}

		/// <summary>
		/// Holder for text-only rows, filled once when eventsRow2b_v2 is inflated and read back
		/// from Tag on reuse.
		/// </summary>
		private class MyViewHolder_noimage : Java.Lang.Object
		{
			public LinearLayout custom_cell_container {get; set;}
			public LinearLayout parteinferiore { get; set; }
			public LinearLayout parteinferiore1 { get; set; }
			public RelativeLayout parteinferiore2 { get; set; }
			public LinearLayout parteinferiore3 { get; set; }
			public TextView titolo { get; set; }
			public TextView indirizzo { get; set; }
			public TextView descrizione { get; set; }
			public TextView distanza { get; set; }
		}

		/// <summary>
		/// Holder for section title rows; only titolo is written after inflation.
		/// </summary>
		private class MyViewHolder_title : Java.Lang.Object
		{
			public LinearLayout custom_cell_container {get; set;}
			public LinearLayout parteinferiore { get; set; }
			public LinearLayout parteinferiore1 { get; set; }
			public TextView titolo { get; set; }
		}

		/// <summary>
		/// Called by UrlImageViewHelper when an image set by GetView finishes loading. It walks
		/// three parents up from the ImageView to reach the row root that carries the holder, which
		/// depends on the nesting depth of eventsRow2_v2.
		/// </summary>
		public void OnLoaded (ImageView imageView, Bitmap loadedDrawable, string url, bool loadedFromCache)
		{
			var holder_image = (MyViewHolder_image)((View)imageView.Parent.Parent.Parent).Tag;
			holder_image.progressbar.Visibility = ViewStates.Invisible;

			// If a detail screen is open, this rebuilds its event's image URL the same way GetView
			// does. It then notifies that screen only when this load is for that same URL.
			if (AppVociSingleton.Instance.detailEventActivity != null) {
				string itemImageEscaped = Uri.EscapeUriString (AppVociSingleton.Instance.detailEventActivity.evento.image_1);
				string imageUri = AppVociSingleton.getServiceAddressForImage (AppVociSingleton.getShopImageCachePath(itemImageEscaped), itemImageEscaped);

				if (url == imageUri) {
					AppVociSingleton.Instance.detailEventActivity.OnLoadedFromListView ();
				}
			}

			SKLog.debug ("setting image done");
		}
	}
}
