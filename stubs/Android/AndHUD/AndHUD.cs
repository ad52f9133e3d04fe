// Stand-in for AndHUD (AndroidHUD): nothing is drawn; the HUD keeps whether it is shown, its kind (progress,
// success, error), text and progress, which Android.Host.Services.Describe prints.
using System;
using Android.App;
using Android.Content;

namespace AndroidHUD
{
	public enum MaskType { None = 1, Clear, Black }

	public class AndHUD
	{
		public static AndHUD Shared { get; } = new AndHUD ();

		internal string Kind, Text;
		internal int Progress = -1;

		// Open while a HUD is shown, null otherwise.
		public Dialog CurrentDialog { get; private set; }

		public void Show (Context context, string status = null, int progress = -1, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, bool centered = true, Action cancelCallback = null)
			=> Set (context, "progress", status, progress);

		public void ShowSuccess (Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
			=> Set (context, "success", status, -1, timeout);

		public void ShowError (Context context, string status = null, MaskType maskType = MaskType.Black, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null)
			=> Set (context, "error", status, -1, timeout);

		public void Dismiss (Context context = null)
		{
			Kind = null;
			CurrentDialog?.Dismiss ();
			CurrentDialog = null;
		}

		// A timeout dismisses this HUD when it runs out, on the UI thread.
		void Set (Context context, string kind, string text, int progress, TimeSpan? timeout = null)
		{
			Kind = kind;
			Text = text;
			Progress = progress;
			if (kind != "progress")
				Android.Host.AppHost.Record ("hud " + kind + ": " + text);
			if (CurrentDialog == null)
				(CurrentDialog = new HudDialog (context)).Show ();
			var shown = CurrentDialog;
			if (timeout != null)
				Android.OS.Looper.MainLooper.Post (() => { if (CurrentDialog == shown && Kind == kind) Dismiss (); }, (long) timeout.Value.TotalMilliseconds);
		}

		// Showing, but not a dialog of the app that the device prints or presses.
		class HudDialog : Dialog
		{
			public HudDialog (Context context) : base (context) { }
			public override void Show () { base.Show (); Android.Host.AppHost.Shown (this, false); }
			internal override string Describe () => "hud";
		}
	}
}
