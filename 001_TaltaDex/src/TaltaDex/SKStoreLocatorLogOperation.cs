/*
 * Lists the user and app events that can be logged, from app lifecycle and store or event contacts
 * to screen selections, search, login and database downloads. Values are numbered implicitly from
 * 0, so inserting a member renumbers every later one.
 */
namespace TaltaDex
{
    public enum SKStoreLocatorLogOperation
    {
        AppStarted,
        AppClosed,
        AppBackgrounded,
        AppForegrounded,
        StoreSelected,
        StoreCall,
        StoreEmail,
        StoreDirections,
        StoreSocial,
        EventSelected,
        EventCall,
        EventEmail,
        EventDirections,
        EventSocial,
        HomeSelected,
        PlacesSelected,
        MapSelected,
        CreditsSelected,
        Cat1Selected,
        Cat2Selected,
        EventListSelected,
        PlacemarkSelected,
        LinkVisited,
        AdClicked,
        GallivantApilogOpAlertSent,
        Search,
        Login,
        Logout,
        DbDownload,
        DbDownloadFailed,
		CmsNodeView,
		CmsPageView,
		CmsEventView
    }
}
