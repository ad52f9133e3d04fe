/*
 * Grid adapter that forwards item count, items and cell views to a delegate. It holds both the
 * delegate and the grid through weak references so it does not keep them alive. Every item id
 * changes on each data reload, a single cached view for cell 0 skips rebinding it, and one visible
 * cell can be rebound in place.
 */
using System;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Support.V4.View;
using Java.Lang;

namespace SymeNia
{
	public class SKGridAdapter : BaseAdapter
	{
		protected WeakReference weakDelegate;
		protected WeakReference weakGrid;


		public SKGridAdapterDelegate AdapterDelegate {
			get {  return (SKGridAdapterDelegate)TaltaDex.SKUtils.getWeakObject(weakDelegate); }
			set {  TaltaDex.SKUtils.setWeakObject(ref weakDelegate,value); }
		}

		protected GridView gridView {
			get {  return (GridView)TaltaDex.SKUtils.getWeakObject(weakGrid); }
			set {  TaltaDex.SKUtils.setWeakObject(ref weakGrid,value); }
		}

		private int itemsId;
		public bool isCacheEnabled { get; set; } = true;
		private Android.Views.View cellZeroCache;

		public void attachToGrid(GridView gridView){
			if (gridView != null) {
				this.gridView = gridView;
				this.gridView.Adapter = this;
			}
		}

		public SKGridAdapter():base (){}
		public SKGridAdapter(GridView gridView,SKGridAdapterDelegate adapterDelegate):base (){
			this.AdapterDelegate = adapterDelegate;
			attachToGrid (gridView);
		}
		public SKGridAdapter(SKGridAdapterDelegate adapterDelegate):base (){
			this.AdapterDelegate = adapterDelegate;
		}

		public void flushCaches(){
			cellZeroCache = null;
		}

		public void reloadData(){
			this.NotifyDataSetChanged ();
		}
		override public void NotifyDataSetChanged ()
		{
			flushCaches ();
			// Shifting the base makes every id differ from the previous load: after two reloads
			// position 5 has id 2005.
			itemsId += 1000;
			base.NotifyDataSetChanged ();
		}
		public Android.Views.View getCellAtIndex(int position){
			if (gridView != null) {
				var firstListItemPosition = gridView.FirstVisiblePosition;

				// Child views cover only the visible range: with first visible position 10,
				// position 12 is child 2; cells off screen return null.
				var childIndex = position - firstListItemPosition;

				if (childIndex < 0 || childIndex >= gridView.ChildCount) {
					return null;
				}

				return gridView.GetChildAt (childIndex);
			} else {
				return null;
			}
		}
		public void reloadCellAtIndex(int position){
			var view = getCellAtIndex (position);
			if (view != null) {
				var wasCacheEnabled = isCacheEnabled;
				// The cache is disabled so cell 0 is rebuilt by the delegate rather than returned
				// from the cache.
				isCacheEnabled = false;
				this.GetView(position,view,(ViewGroup)view.Parent);
				isCacheEnabled = wasCacheEnabled;
			}
		}

		override public int Count {
			get { 
				if (AdapterDelegate != null) {
					return AdapterDelegate.GetItemsCount (gridView);
				}
				return 0;
			}
		}
		override public Java.Lang.Object GetItem (int position)
		{
			if (AdapterDelegate != null) {
				return AdapterDelegate.GetItem (gridView,position);
			}
			return null;
		}
		override public long GetItemId (int position)
		{
			return itemsId + position;
		}
		override public View GetView (int position, View convertView, ViewGroup parent)
		{
			if (isCacheEnabled) {
				// When the grid asks for cell 0 with the cached view as convertView, that view is
				// returned without calling the delegate.
				if (position == 0 && cellZeroCache != null && convertView == cellZeroCache) {
					return cellZeroCache;
				}

				// The cached view is being recycled for another position, so the cache is dropped.
				if (convertView == cellZeroCache) {
					cellZeroCache = null;
				}
			}

			if (AdapterDelegate != null) {
				var view = AdapterDelegate.GetView (gridView,position, convertView, parent);

				if (isCacheEnabled && position == 0 && convertView != cellZeroCache) {
					cellZeroCache = view;
				}

				return view;
			}
			return null;
		}
	}
}
