/*
 * The app's Application class. Android creates it once per process before any activity; it keeps
 * itself in Current, which Utils uses for every stored setting, and starts the location service
 * that MainActivity subscribes to.
 */
using System;
using Android.App;
using Android.Runtime;
using Location.Droid;

namespace PokeNotify
{
    [Application]
    public class PokeNotifyApplication : Application
    {
        public static PokeNotifyApplication Current { get; private set; }

        public PokeNotifyApplication(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            Current = this;
            App.Start(this);
        }
    }
}
