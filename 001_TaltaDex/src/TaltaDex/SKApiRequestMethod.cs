/*
 * The four request methods an API call can use: Post, Get, Delete and Put.
 */
namespace TaltaDex
{
    public enum SKApiRequestMethod
    {
        Post,
        Get,
        Delete,
        Put
    }
}
