/*
 * Four log severities, ordered from info through debug and warning to error.
 */
namespace TaltaDex
{
    public enum SKLOGLEVEL
    {
        SKLOGLEVEL_INFO, SKLOGLEVEL_DEBUG, SKLOGLEVEL_WARNING, SKLOGLEVEL_ERROR
    }
}
