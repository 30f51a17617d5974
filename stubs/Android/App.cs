/*
 * Stand-in for Android.App (Mono.Android), not the real host: just the members this app calls.
 * What it shows or starts goes to the Phone that plays the device.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public bool MainLauncher { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute { }

    public class Application : Context
    {
        public static Context Context { get; internal set; }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) { }

        public virtual void OnCreate() { }
    }

    public class Activity : Context
    {
        internal View ContentView;

        public Intent Intent { get; set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected internal virtual void OnResume() { }
        protected internal virtual void OnPause() { }
        protected internal virtual void OnDestroy() { }

        /// <summary>
        /// Reads the layout's .axml file through Phone by resource name, where Android inflates the
        /// compiled layout.
        /// </summary>
        public void SetContentView(int layoutResID) => ContentView = Phone.Inflate(layoutResID, this);

        public T FindViewById<T>(int id) where T : View => ContentView?.Find(id) as T;

        public void RunOnUiThread(Action action) => Phone.RunOnUiThread(action);
    }

    public abstract class Service : Context
    {
        public abstract IBinder OnBind(Intent intent);
    }

    public class DialogClickEventArgs : EventArgs { }

    public class AlertDialog
    {
        public string Title { get; private set; }
        public string Message { get; private set; }
        internal string PositiveText, NegativeText;
        internal EventHandler<DialogClickEventArgs> Positive, Negative;

        public class Builder
        {
            readonly Context context;
            readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { this.context = context; }

            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(string message) { dialog.Message = message; return this; }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                (dialog.PositiveText, dialog.Positive) = (text, handler);
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                (dialog.NegativeText, dialog.Negative) = (text, handler);
                return this;
            }

            public AlertDialog Show()
            {
                // Showing only records the dialog in Phone.Dialogs, where it blocks every tap
                // until ok or cancel; Android draws a window, which the back key also dismisses by
                // default.
                context.Phone.Dialogs.Add(dialog);
                return dialog;
            }
        }
    }

    public class Notification
    {
        public string Title { get; private set; }
        public string Text { get; private set; }
        public int Icon { get; private set; }
        public bool Ongoing { get; private set; }

        public class Builder
        {
            readonly Notification notification = new Notification();

            public Builder(Context context) { }

            public Builder SetContentTitle(string title) { notification.Title = title; return this; }
            public Builder SetContentText(string text) { notification.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { notification.Icon = icon; return this; }
            public Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }
            public Notification Build() => notification;
        }
    }

    public class NotificationManager : Java.Lang.Object
    {
        readonly StandIn.Phone phone;

        internal NotificationManager(StandIn.Phone phone) { this.phone = phone; }

        public void Notify(int id, Notification notification) => phone.Notifications[id] = notification;

        public void Cancel(int id) => phone.Notifications.Remove(id);
    }
}
