/*
 * Defines the callback for a finished REST call and what a JSON API request provides: endpoint,
 * method, URL parameters, JSON body and its response object.
 */
using System;
using System.Json;

namespace TaltaDex
{
    public delegate void RestCallback(SKRestAdapterInterface sender, SKApiResponseInterface response);

    public interface SKJsonApiRequestInterface
    {
        String getEndpoint();

        SKApiRequestMethod method { get; set; }

        String GetRequestUrlParams();

        String GetRequestJsonString();

        SKApiResponseInterface GetResponseInterface();
    }
}
