// Stand-in for Android.Support.V7.Widget.SearchView: the AppCompat search view with the children the app looks up
// (search_button, search_edit_frame > search_plate > search_src_text + search_close_btn, android.R.id.icon);
// SetQuery tells the query text listener, expanding focuses the query field, collapsing clears it.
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

		sealed class QueryText : EditText
		{
			readonly SearchView owner;
			public QueryText (Context c, SearchView owner) : base (c) { this.owner = owner; }
			internal override void SetFocus (bool f)
			{
				bool was = focused;
				base.SetFocus (f);
				if (was != f) owner.focusListener?.OnFocusChange (owner, f);
			}
		}

		readonly QueryText query;
		IOnQueryTextListener queryListener;
		Android.Views.View.IOnFocusChangeListener focusListener;

		public SearchView (Context context) : this (context, null) { }
		public SearchView (Context context, IAttributeSet attrs) : base (context, attrs)
		{
			query = new QueryText (context, this) { Id = ResourceTable.Id ("id", "search_src_text") };
			var plate = new LinearLayout (context) { Id = ResourceTable.Id ("id", "search_plate") };
			plate.AddView (query);
			plate.AddView (new ImageView (context) { Id = ResourceTable.Id ("id", "search_close_btn") });
			var frame = new LinearLayout (context) { Id = ResourceTable.Id ("id", "search_edit_frame") };
			frame.AddView (plate);
			AddView (new ImageView (context) { Id = Android.Resource.Id.Icon });
			AddView (new ImageView (context) { Id = ResourceTable.Id ("id", "search_button") });
			AddView (frame);
		}

		public string Query => query.Text;
		public void SetOnQueryTextListener (IOnQueryTextListener listener) { queryListener = listener; }
		public void SetOnQueryTextFocusChangeListener (Android.Views.View.IOnFocusChangeListener listener) { focusListener = listener; }

		public void SetQuery (string text, bool submit)
		{
			query.Text = text;
			queryListener?.OnQueryTextChange (query.Text);
			if (submit && !string.IsNullOrEmpty (query.Text)) queryListener?.OnQueryTextSubmit (query.Text);
		}

		public override void ClearFocus () { query.SetFocus (false); }
		public void OnActionViewExpanded () { query.RequestFocus (); }
		public void OnActionViewCollapsed () { SetQuery ("", false); ClearFocus (); }
	}
}
