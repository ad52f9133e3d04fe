/*
 * Shows the shared progress HUD on Android through AndHUD. Title, subtitle, progress and
 * visibility live in static fields that every instance shares. Setting a display property calls
 * refreshHud, which shows the HUD again only while it is marked visible, so changes made while
 * hidden wait for the next Show. Show joins title and subtitle into one message and picks a
 * percentage display or an indeterminate spinner from the progress type; the hide methods dismiss
 * the HUD and clear the visible flag. initSharedInstance sets the base SharedInstance to this HUD.
 */
using System;

using TaltaDex;
using Android.Content;

using AndroidHUD;
using Android.Widget;
using TaltaDex.Helpers;

namespace TaltaDex.UI
{
    public class SKAndroidProgressHud : SKProgressHud
    {
        /// Hud context
        private static global::Android.Content.Context _hudContext = null;
        /// <summary>
        /// Show sets this flag and the hide methods clear it. ChangeContext and refreshHud show the
        /// HUD again only while it is true.
        /// </summary>
        private static Boolean _isVisible = false;

        private static String _hudTitle = null;
        private static String _hudSubtitle = null;
        private static float _progress = 0f;

        public SKAndroidProgressHud(global::Android.Content.Context hudContext)
        {
            _hudContext = hudContext;
        }

        /// <summary>
        /// Showing again after the switch moves a visible HUD onto the new context.
        /// </summary>
        public override void ChangeContext(object context)
        {
            _hudContext = (global::Android.Content.Context)context;
            if (_isVisible)
                this.Show(false);
        }

        public static void initSharedInstance(global::Android.Content.Context hudContext)
        {
            SharedInstance = new SKAndroidProgressHud(hudContext);
        }

        public override void Show(bool animated)
        {
            if (_hudContext != null)
            {
                // Example: title "Loading" and subtitle "Step 2" give "Loading\nStep 2". Null or
                // empty parts are left out, and when both are missing the message is null.
                String hudMsg = null;
                if (_hudTitle != null && _hudTitle.Length > 0)
                {
                    hudMsg = _hudTitle;
                }
                
                if (_hudSubtitle != null && _hudSubtitle.Length > 0)
                {
                    if (hudMsg == null)
                        hudMsg = _hudSubtitle;
                    else
                        hudMsg = hudMsg + "\n" + _hudSubtitle;
                }

                switch (progressType)
                {
                    case SKProgressHudType.SKProgressHudTypeBar:
                    case SKProgressHudType.SKProgressHudTypeAnnular:
                        // Progress is a fraction scaled to a percent. For example, 0.42 becomes
                        // 42, and the int cast truncates toward zero.
                        AndHUD.Shared.Show(_hudContext, hudMsg, (int)( _progress * 100), MaskType.Black);
                        break;
                    
                    default:
                        // if AndHUD instance is already visible it will block Show() request
                        if ((AndHUD.Shared.CurrentDialog == null) || (!AndHUD.Shared.CurrentDialog.IsShowing))
                            AndHUD.Shared.Show(_hudContext, hudMsg, -1, MaskType.Clear);
                        break;
                }

                _isVisible = true;
            }


        }

        /// <summary>
        /// With no context set, this does nothing and leaves the visible flag as it was.
        /// </summary>
        public override void Hide(bool animated)
        {

            if (_hudContext != null)
            {
                AndHUD.Shared.Dismiss(_hudContext);
                _isVisible = false;
            }



        }

        public override void HideWithMessage(String message, bool animated)
        {

            // Dismisses the progress, shows a success mark for four seconds, and repeats the
            // message in a toast. The visible flag is cleared, so later property sets don't show
            // the HUD again.
            AndHUD.Shared.Dismiss(null);
            _isVisible = false;
            AndHUD.Shared.ShowSuccess(_hudContext, message, MaskType.Clear, TimeSpan.FromSeconds(4), null, null);

            Toast.MakeText(_hudContext, message, ToastLength.Short).Show();
        }

        /// <summary>
        /// Follows the same steps as HideWithMessage, with an error mark instead of the success
        /// mark.
        /// </summary>
        public override void HideWithError(String message, bool animated)
        {

            AndHUD.Shared.Dismiss(null);
            _isVisible = false;
            AndHUD.Shared.ShowError(_hudContext, message, MaskType.Clear, TimeSpan.FromSeconds(4));
            Toast.MakeText(_hudContext, message, ToastLength.Short).Show();
        }

        private void refreshHud()
        {
            if (_isVisible)
                this.Show(false);
        }

        /// <summary>
        /// Each setter stores its value before calling refreshHud, so a visible HUD redraws with
        /// the new value at once.
        /// </summary>
        public override SKProgressHudType ProgressType
        {
            get
            {
                return this.progressType;
            }
            set
            {
                this.progressType = value;
                refreshHud();
            }
        }

        public override float Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                refreshHud();
                
            }
        }

        public override String Title
        {
            get
            {
                return _hudTitle;
            }
            set
            {
                _hudTitle = value;
                refreshHud();
            }
        }

        public override String Subtitle
        {
            get
            {

                return _hudSubtitle;
            }
            set
            {

                _hudSubtitle = value;
                refreshHud();
            }
        }
    }


}
