// Stand-in for Mono.Android's TabHost/TabWidget: tabs keep their indicator view (in the TabWidget, id android.R.id.tabs)
// and content Intent; the current tab's activity is run by the LocalActivityManager and its window's decor view is shown
// in the tab content frame (android.R.id.tabcontent). Setting CurrentTab raises TabChanged.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TabWidget : LinearLayout
	{
		public TabWidget (Context context) : base (context) { }
		public TabWidget (Context context, IAttributeSet attrs) : base (context, attrs) { }
	}

	public class TabHost : FrameLayout
	{
		public class TabSpec : Java.Lang.Object
		{
			internal TabSpec (string tag) { Tag = tag; }
			public string Tag { get; }
			internal View Indicator;
			internal Intent Content;
			public TabSpec SetIndicator (View view) { Indicator = view; return this; }
			public TabSpec SetContent (Intent intent) { Content = intent; return this; }
		}

		public class TabChangeEventArgs : EventArgs
		{
			public TabChangeEventArgs (string tabId) { TabId = tabId; }
			public string TabId { get; }
		}

		readonly List<TabSpec> tabs = new List<TabSpec> ();
		LocalActivityManager activities;
		int current = -1;

		public TabHost (Context context) : base (context) { }
		public TabHost (Context context, IAttributeSet attrs) : base (context, attrs) { }

		public event EventHandler<TabChangeEventArgs> TabChanged;
		public TabWidget TabWidget => FindViewById (Android.Resource.Id.Tabs) as TabWidget;
		/// <summary>
		/// Only stores the manager. Android's setup also looks up the tabs and tabcontent views and
		/// throws when either is missing, a check this stub never makes.
		/// </summary>
		public void Setup (LocalActivityManager activityGroup) { activities = activityGroup; }
		public TabSpec NewTabSpec (string tag) => new TabSpec (tag);

		public void AddTab (TabSpec tabSpec)
		{
			int index = tabs.Count;
			tabs.Add (tabSpec);
			TabWidget.AddView (tabSpec.Indicator);
			tabSpec.Indicator.DefaultClick = () => CurrentTab = index;
			if (current < 0) CurrentTab = 0;
		}

		public int CurrentTab {
			get => current;
			set {
				if (value < 0 || value >= tabs.Count || value == current) return;
				current = value;
				var spec = tabs [value];
				if (spec.Content != null) {
					var frame = (ViewGroup)FindViewById (Android.Resource.Id.TabContent);
					var decor = (activities ?? ((TabActivity)Context).LocalActivityManager).StartActivity (spec.Tag, spec.Content).DecorView;
					frame.RemoveAllViews ();
					decor.parent?.RemoveView (decor);
					frame.AddView (decor, new FrameLayout.LayoutParams (-1, -1));
				}
				TabChanged?.Invoke (this, new TabChangeEventArgs (spec.Tag));
			}
		}
	}
}
