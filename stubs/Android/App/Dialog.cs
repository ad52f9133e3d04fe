// Stands in for Mono.Android's Dialog, AlertDialog (+Builder) and Toast: kept as state that the device prints
// (Android.Host.AppHost.Dialog, events) and presses (AppHost.PressDialog / CancelDialog).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Host;
using Android.Views;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		Window window;
		internal bool cancelable = true;

		public Dialog (Context context) { Context = context; }
		public Context Context { get; }
		public bool IsShowing { get; internal set; }
		public Window Window => window ?? (window = new Window (Context));
		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;

		public void SetCancelable (bool flag) => cancelable = flag;
		public virtual void Show ()
		{
			IsShowing = true;
			AppHost.Shown (this, true);
			AppHost.Record ("dialog: " + Describe ());
		}
		public void Dismiss ()
		{
			if (!IsShowing) return;
			IsShowing = false;
			AppHost.Shown (this, false);
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}
		public void Cancel ()
		{
			if (IsShowing) CancelEvent?.Invoke (this, EventArgs.Empty);
			Dismiss ();
		}
		internal virtual string Describe () => GetType ().Name;
	}

	public class AlertDialog : Dialog
	{
		internal class Choice { public string Text; public int Which; public EventHandler<DialogClickEventArgs> Handler; }
		internal string Title, Message;
		internal string [] items;
		internal Android.Widget.IListAdapter adapter;
		internal EventHandler<DialogClickEventArgs> itemHandler;
		internal readonly List<Choice> buttons = new List<Choice> ();
		Android.Widget.ListView listView;

		protected AlertDialog (Context context) : base (context) { }
		public Android.Widget.ListView ListView => listView ?? (listView = new Android.Widget.ListView (Context));

		// The list entries (items or adapter rows), then the buttons in Android's order: neutral, negative, positive.
		internal List<Choice> Choices {
			get {
				var l = new List<Choice> ();
				var n = items?.Length ?? adapter?.Count ?? 0;
				for (int i = 0; i < n; i++)
					l.Add (new Choice { Text = items != null ? items [i] : adapter.GetItem (i)?.ToString (), Which = i, Handler = itemHandler });
				l.AddRange (buttons.OrderBy (b => b.Which));
				return l;
			}
		}

		// A press calls the handler with Android's Which (position, or BUTTON_POSITIVE -1 / NEGATIVE -2 / NEUTRAL -3), then dismisses.
		internal void Press (int n)
		{
			var c = Choices [n];
			c.Handler?.Invoke (this, new DialogClickEventArgs (c.Which));
			Dismiss ();
		}

		internal override string Describe () => Title ?? Message ?? "";

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog d;
			public Builder (Context context) { d = new AlertDialog (context); }
			public Builder SetTitle (string title) { d.Title = title; return this; }
			public Builder SetMessage (string message) { d.Message = message; return this; }
			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) { d.items = items; d.itemHandler = handler; return this; }
			public Builder SetAdapter (Android.Widget.IListAdapter adapter, EventHandler<DialogClickEventArgs> handler) { d.adapter = adapter; d.itemHandler = handler; return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, -1, handler);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, -2, handler);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) => Button (text, -3, handler);
			Builder Button (string text, int which, EventHandler<DialogClickEventArgs> handler)
			{
				d.buttons.RemoveAll (b => b.Which == which);
				d.buttons.Add (new Choice { Text = text, Which = which, Handler = handler });
				return this;
			}
			public Builder SetCancelable (bool cancelable) { d.cancelable = cancelable; return this; }
			/// <summary>
			/// Create hands back the one dialog this builder fills, so two calls give the same
			/// object and later setter calls change it. Android's AlertDialog.Builder.create makes
			/// a new dialog on each call.
			/// </summary>
			public AlertDialog Create () => d;
			public AlertDialog Show () { d.Show (); return d; }
		}
	}
}

namespace Android.Widget
{
	public enum ToastLength { Short = 0, Long = 1 }

	public class Toast : Java.Lang.Object
	{
		string text;
		/// <summary>
		/// The context and duration are ignored here. Show records the text at once instead of
		/// displaying it for the short or long time that Android's Toast uses.
		/// </summary>
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast { text = text };
		public void Show () => AppHost.Record ("toast: " + text);
	}
}
