/*
 * Download states, with undefined pinned to 0 and the rest following as 1 to 6, ending with
 * finish.
 */
namespace TaltaDex
{
    public enum SK_DOWNLOAD_STATUS
    {
        SK_DOWNLOAD_UNDEFINED = 0,
        SK_DOWNLOAD_WAIT,
        SK_DOWNLOAD_COLLECT,
        SK_DOWNLOAD_PLAY,
        SK_DOWNLOAD_PAUSE,
        SK_DOWNLOAD_ABORT,
        SK_DOWNLOAD_FINISH
    }
}
