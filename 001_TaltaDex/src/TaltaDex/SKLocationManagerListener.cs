/*
 * Callbacks from an SKLocationManager: it is ready, authorization was denied, a new SKLocation
 * arrived, or an error occurred with a code and a description.
 */
using System;

namespace TaltaDex
{
    public interface SKLocationManagerListener
    {
        void SKLocationManagerReady(SKLocationManager locationManager);

        void SKLocationManagerAuthDenied(SKLocationManager locationManager);

        void SKLocationManagerUpdate(SKLocationManager locationManager, SKLocation location);

        void SKLocationManagerError(SKLocationManager locationManager, int errorCode, String ErrorDescription);
    }
}
