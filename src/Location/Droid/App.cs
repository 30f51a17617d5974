/*
 * Holds the app's connection to the location service. Start binds the service, and once the
 * connection arrives LocationService is set and LocationServiceConnected is raised.
 */
using System;
using Android.Content;
using Android.OS;
using Location.Droid.Services;

namespace Location.Droid
{
    public class App : Java.Lang.Object, IServiceConnection
    {
        public static App Current { get; private set; }

        /// <summary>
        /// The empty delegate lets OnServiceConnected raise the event with no subscriber and no
        /// null check.
        /// </summary>
        public event EventHandler<ServiceConnectedEventArgs> LocationServiceConnected = delegate { };

        public LocationService LocationService { get; private set; }

        /// <summary>
        /// Current is replaced before binding so the connection lands on the new instance;
        /// LocationService stays null until OnServiceConnected runs, so the update methods need
        /// LocationServiceConnected to have been raised first.
        /// </summary>
        public static void Start(Context context)
        {
            Current = new App();
            context.BindService(new Intent(context, typeof(LocationService)), Current, Bind.AutoCreate);
        }

        public void StartLocationUpdates()
        {
            LocationService.StartLocationUpdates();
        }

        public void StopLocationUpdates()
        {
            LocationService.StopLocationUpdates();
        }

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The cast holds because LocationService.OnBind returns a LocationServiceBinder.
            LocationService = ((LocationServiceBinder)service).Service;
            LocationServiceConnected(this, new ServiceConnectedEventArgs());
        }

        public void OnServiceDisconnected(ComponentName name)
        {
            // After this the update methods need a new connection before use.
            LocationService = null;
        }
    }
}
