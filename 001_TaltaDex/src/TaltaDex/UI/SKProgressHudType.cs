/*
 * Lists three progress HUD styles: undetermined, bar and annular.
 */
namespace TaltaDex.UI
{
	public enum SKProgressHudType { SKProgressHudTypeUndetermined, SKProgressHudTypeBar, SKProgressHudTypeAnnular }
}
