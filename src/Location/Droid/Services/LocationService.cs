/*
 * A bound service that listens to the LocationManager's GPS provider and raises each fix,
 * provider change and status change as an event for the activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using PokeNotify;

namespace Location.Droid.Services
{
    /// <summary>
    /// The service registers itself with the location manager as the listener, and each callback
    /// becomes an event raised with this service as sender. Every event starts with an empty
    /// delegate, so raising one needs no null check.
    /// </summary>
    [Service]
    public class LocationService : Service, ILocationListener
    {
        public event EventHandler<LocationChangedEventArgs> LocationChanged = delegate { };
        public event EventHandler<ProviderDisabledEventArgs> ProviderDisabled = delegate { };
        public event EventHandler<ProviderEnabledEventArgs> ProviderEnabled = delegate { };
        public event EventHandler<StatusChangedEventArgs> StatusChanged = delegate { };

        /// <summary>
        /// Null until StartLocationUpdates runs, so a stop before any start does nothing through
        /// the null-conditional call.
        /// </summary>
        LocationManager locationManager;

        public override IBinder OnBind(Intent intent)
        {
            // Each bind gets a new binder holding this instance; App casts to it and takes
            // Service.
            return new LocationServiceBinder(this);
        }

        public void StartLocationUpdates()
        {
            locationManager = (LocationManager)GetSystemService(Context.LocationService);
            // Asks the GPS provider only, with the Constants interval as the least time between
            // fixes and 0 metres as the least distance, so a fix does not wait for movement.
            locationManager.RequestLocationUpdates(LocationManager.GpsProvider, Constants.LOCATION_UPDATES_QUERY_TIME_MILLISECONDS, 0, this);
        }

        public void StopLocationUpdates()
        {
            locationManager?.RemoveUpdates(this);
        }

        public void OnLocationChanged(Android.Locations.Location location)
        {
            LocationChanged(this, new LocationChangedEventArgs(location));
        }

        public void OnProviderDisabled(string provider)
        {
            ProviderDisabled(this, new ProviderDisabledEventArgs(provider));
        }

        public void OnProviderEnabled(string provider)
        {
            ProviderEnabled(this, new ProviderEnabledEventArgs(provider));
        }

        public void OnStatusChanged(string provider, Availability status, Bundle extras)
        {
            StatusChanged(this, new StatusChangedEventArgs(provider, status, extras));
        }
    }

    /// <summary>
    /// Carries only the service reference, so a client in the same process calls the service
    /// directly.
    /// </summary>
    public class LocationServiceBinder : Binder
    {
        public LocationService Service { get; }

        public LocationServiceBinder(LocationService service)
        {
            Service = service;
        }
    }
}
