/*
 * Lets a delegate style the TextView of a value picker's row or drop-down.
 */
using Android.Views;
using Android.Widget;

namespace SymeNia
{
	public interface SKValuePickerAdapterDelegate {
		void valuePickerAdapterCustomizeTextView(SKValuePickerAdapter adapter, TextView textView, ViewGroup parent, bool isDropDown);
	}
}
