/*
 * Lets a delegate supply item count, items and cell views for a GridView.
 */
using Android.Views;
using Android.Widget;

namespace SymeNia
{
	public interface SKGridAdapterDelegate {
		int GetItemsCount(GridView gridView);
		Java.Lang.Object GetItem(GridView gridView, int position);
		View GetView(GridView gridView, int position, View convertView, ViewGroup parent);
	}
}
