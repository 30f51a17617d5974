/*
 * Stand-in for Android.Locations (Mono.Android), not the real host: the LocationManager is the
 * Phone's GPS, and the Phone feeds fixes and provider changes to the listeners registered here.
 */
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }

    public class Location : Java.Lang.Object
    {
        public Location(string provider) { }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface ILocationListener
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }

    public class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";

        /// <summary>Each listener with the interval in milliseconds that it asked for.</summary>
        internal readonly Dictionary<ILocationListener, long> Listeners = new Dictionary<ILocationListener, long>();

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener) => Listeners[listener] = minTime;

        public void RemoveUpdates(ILocationListener listener) => Listeners.Remove(listener);
    }

    public class LocationChangedEventArgs : EventArgs
    {
        public LocationChangedEventArgs(Location location) { Location = location; }
        public Location Location { get; }
    }

    public class ProviderDisabledEventArgs : EventArgs
    {
        public ProviderDisabledEventArgs(string provider) { }
    }

    public class ProviderEnabledEventArgs : EventArgs
    {
        public ProviderEnabledEventArgs(string provider) { }
    }

    public class StatusChangedEventArgs : EventArgs
    {
        public StatusChangedEventArgs(string provider, Availability status, Bundle extras) { }
    }
}
