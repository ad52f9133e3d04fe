/*
 * Remote facade contract that executes a request into a response and reloads its cache, returning
 * a Boolean.
 */
using System;


namespace TaltaDex
{
    public interface SKGenericEjbRemote
    {
        SKResponseInterface execute(SKRequestInterface request);
        Boolean reloadEjbCache();
    }
}
