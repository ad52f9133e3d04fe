// Stand-in for Android.Support.V7.Widget.SearchView: as AppCompat does, it inflates its layout abc_search_view (the app's
// copy, with the ids the app looks up: search_plate, search_src_text, search_close_btn, search_edit_frame...).
// SetQuery tells the query text listener; expanding the action view focuses the query field, collapsing clears it.
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V7.Widget
{
	[Register ("android/support/v7/widget/SearchView")]
	public class SearchView : LinearLayout
	{
		public interface IOnQueryTextListener : IJavaObject
		{
			bool OnQueryTextChange (string newText);
			bool OnQueryTextSubmit (string query);
		}

		readonly TextView query;
		IOnQueryTextListener queryListener;
		View.IOnFocusChangeListener focusListener;

		public SearchView (Context context) : this (context, null) { }
		public SearchView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			LayoutInflater.From (context).Inflate (ResourceTable.Id ("layout", "abc_search_view"), this, true);
			query = FindViewById<TextView> (ResourceTable.Id ("id", "search_src_text"));
		}

		public string Query => query.Text;
		public void SetOnQueryTextListener (IOnQueryTextListener listener) { queryListener = listener; }
		public void SetOnQueryTextFocusChangeListener (View.IOnFocusChangeListener listener) { focusListener = listener; }

		public void SetQuery (string text, bool submit)
		{
			query.Text = text;
			queryListener?.OnQueryTextChange (query.Text);
			if (submit && query.Text.Length > 0) queryListener?.OnQueryTextSubmit (query.Text);
		}

		void Focus (bool f)
		{
			if (query.HasFocus == f) return;
			if (f) query.RequestFocus (); else base.ClearFocus ();
			focusListener?.OnFocusChange (this, f);
		}

		public override void ClearFocus () { Focus (false); }
		public void OnActionViewExpanded () { Focus (true); }
		public void OnActionViewCollapsed () { SetQuery ("", false); Focus (false); }
	}
}
