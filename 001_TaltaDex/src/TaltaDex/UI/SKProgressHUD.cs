using System;

using TaltaDex;

namespace TaltaDex.UI
{
    /// <summary>
    /// Base HUD with a single shared instance that a platform subclass assigns at start-up.
    /// </summary>
    public abstract class SKProgressHud
    {
        /// <summary>
        /// Volatile so a freshly assigned instance is seen by every thread reading SharedInstance.
        /// </summary>
        private static volatile SKProgressHud sharedInstance;

        /// Current HUD progress type
        protected SKProgressHudType progressType;

        /// Refresh hud status using current show parameters
        public abstract void Show(bool animated);

        /// Hide and release current HUD
        public abstract void Hide(bool animated);

        /// Class property for the singleton instance
        public static SKProgressHud SharedInstance
        {
            get
            {
                return SKProgressHud.sharedInstance;
            }
            set
            {
                SKProgressHud.sharedInstance = value;
            }
        }


        /// Set title and/or subtitle, progress type and show the hud
        ///
        /// @param title Title string, nil for no title
        /// @param subtitle Subtitle string, nil for no subtitle
        /// @param animated YES if you want to animate the showing
        /// 
        /// @see ProgressType
        public void Show(String title, String subtitle, Boolean animated)
        {
            // Null keeps the previous title or subtitle instead of clearing it.
            if (title != null)
            {
                Title = title;
            }
            if (subtitle != null)
            {
                Subtitle = subtitle;
            }
            // Always resets to the undetermined type and zero progress, so a previous bar state
            // does not persist.
            ProgressType = SKProgressHudType.SKProgressHudTypeUndetermined;
            Progress = 0f;
            Show(animated);
        }

        /// Hide the hud in the simple way with a success mark and any text.
        ///
        /// @param message Message string or nil for no message
        /// @param animated YES if you want to animate the hiding
        /// 
        /// @see HideWithError
        public virtual void HideWithMessage(String message, Boolean animated)
        {
            // The base ignores the message; subclasses override to show it.
            Hide(animated);
        }

        /// Hide the hud in the simple way with an error mark and any text.
        ///
        /// @param message Message string or nil for no message
        /// @param animated YES if you want to animate the hiding
        /// 
        /// @see HideWithMessage
        public virtual void HideWithError(String message, Boolean animated)
        {
            Hide(animated);
        }

        public virtual SKProgressHudType ProgressType
        {
            get;
            set;
        }

        public virtual float Progress
        {
            get;
            set;
        }

        public virtual String Title
        {
            get;
            set;
        }

        public virtual String Subtitle
        {
            get;
            set;
        }
        
        /// <summary>
        /// No-op by default; the Android subclass re-targets its dialog context.
        /// </summary>
        public virtual void ChangeContext(object context)
        {

        }

    }
}
