/*
 * Spinner adapter that shows a list of key or id and text items, creating one TextView per row. An
 * optional, weakly held delegate styles each new view, separately for the closed spinner and for
 * drop-down rows. Assigning dataSource notifies the most recently registered observer directly,
 * then all observers through NotifyDataSetChanged.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Support.V4.View;
using Java.Lang;
using Android.Database;
using Android.Graphics;

namespace SymeNia
{

	/// <summary>
	/// Items built with a key have id 0, and those built with an id have a null key.
	/// </summary>
	public class SKValuePickerItem
	{
		public string value { get; set; }
		public int id { get; set; }
		public string key { get; set; }

		public SKValuePickerItem(){
			
		}

		public SKValuePickerItem(int id,string value){
			this.id = id;
			this.value = value;
		}
		public SKValuePickerItem(string key,string value){
			this.key = key;
			this.value = value;
		}
	}

	public class SKValuePickerAdapter : BaseAdapter,ISpinnerAdapter
	{
		protected List<SKValuePickerItem> _dataSource;
		protected Context _ctx;
		/// <summary>
		/// Holds only the most recently registered observer.
		/// </summary>
		protected DataSetObserver _observer;
		protected WeakReference weakDelegate;


		public SKValuePickerAdapterDelegate layoutDelegate {
			get {  return (SKValuePickerAdapterDelegate)TaltaDex.SKUtils.getWeakObject(weakDelegate); }
			set {  TaltaDex.SKUtils.setWeakObject(ref weakDelegate,value); }
		}


		public SKValuePickerAdapter(Context ctx,SKValuePickerAdapterDelegate layoutDelegate = null):base(){
			_ctx = ctx;
			this.layoutDelegate = layoutDelegate;
		}

		public List<SKValuePickerItem> dataSource {
			get{
				return _dataSource;
			}
			set{
				_dataSource = value;
				if (_observer != null) {
					_observer.OnChanged ();
				}

				NotifyDataSetChanged ();
			}
		}
		public SKValuePickerItem getPickerItemAtIndex(int index){
			// Bounds-checked access: returns null for a missing list or an index outside 0 to
			// Count-1, unlike GetItem, GetItemId and GetView, which index the list directly.
			if (_dataSource != null && index >= 0 && index < _dataSource.Count) {
				return _dataSource [index];
			}
			return null;
		}

		override public Java.Lang.Object GetItem(int position)
		{
			return _dataSource [position].value;
		}
		override public long GetItemId(int position)
		{
			return _dataSource[position].id;
		}
		override public View GetView(int position, View convertView, ViewGroup parent)
		{
			// A recycled view is assumed to be a TextView created by this adapter.
			TextView view = (TextView)convertView;

			if (view == null) {
				view = new TextView (_ctx);
				AbsListView.LayoutParams hlp = new AbsListView.LayoutParams (AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.MatchParent);
				view.LayoutParameters = hlp;

				// The delegate styles a view only when it is created, not when it is reused.
				if (layoutDelegate != null) {
					layoutDelegate.valuePickerAdapterCustomizeTextView (this, view,parent,false);
				}
			}

			view.Text = _dataSource [position].value;
			return view;
		}

		override public int Count
		{
			get
			{
				if (_dataSource != null) { 
					return _dataSource.Count; 

				} else { 
					return 0;
				}
			} 
		}
		override public View GetDropDownView(int position, View convertView, ViewGroup parent) 
		{
			TextView view = (TextView)convertView;

			if (view == null) {
				// Drop-down rows take their context from the parent, while closed-spinner views
				// use the context given to the constructor.
				view = new TextView (parent.Context);
				AbsListView.LayoutParams hlp = new AbsListView.LayoutParams (AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.MatchParent);
				view.LayoutParameters = hlp;

				if (layoutDelegate != null) {
					layoutDelegate.valuePickerAdapterCustomizeTextView (this, view,parent, true);
				}
			}

			view.Text = _dataSource [position].value;
			return view;
		}

		override public int GetItemViewType(int position)
		{
			return 0;
		}
		override public void RegisterDataSetObserver(DataSetObserver observer)
		{
			base.RegisterDataSetObserver (observer);
			_observer = observer;
		}
		override public void UnregisterDataSetObserver (DataSetObserver observer)
		{
			base.UnregisterDataSetObserver (observer);
			// Cleared only if the observer being removed is the one held.
			if (_observer == observer) {
				_observer = null;
			}
		}

		override public bool HasStableIds { 
			get{ return false; }
		}
		override public bool IsEmpty {
			get{
				return (_dataSource == null || _dataSource.Count == 0);
			}
		}
		override public int ViewTypeCount {
			get{ return 1; }
		}
	}
}
