/*
 * Stand-in, not Android: a small device that plays the phone for the app on this machine. It reads
 * the app's manifest, layouts, strings and assets from the files copied beside the app, keeps
 * shared preferences under a data folder, runs a main-thread queue, and records what the app shows.
 * One Phone is one run of the app's process, so a relaunch is a new Phone on the same data folder.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Views;
using RangeSlider;

namespace StandIn
{
    public class Phone
    {
        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static Phone Current;

        readonly Assembly app;
        readonly string dataFolder;
        readonly MainThread mainThread = new MainThread();
        readonly LocationManager locationManager = new LocationManager();
        bool gpsEnabled = true;

        internal readonly string AppFolder;
        internal readonly string PackageName;
        readonly Dictionary<string, string> strings;

        public readonly List<string> Opened = new List<string>();
        public readonly List<string> Log = new List<string>();
        public readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
        public readonly SortedDictionary<int, Notification> Notifications = new SortedDictionary<int, Notification>();

        public Activity Activity { get; private set; }

        public Phone(Assembly app, string dataFolder)
        {
            this.app = app;
            this.dataFolder = dataFolder;
            AppFolder = Path.GetDirectoryName(app.Location);
            PackageName = (string)XDocument.Load(Path.Combine(AppFolder, "Properties", "AndroidManifest.xml")).Root.Attribute("package");
            strings = XDocument.Load(Path.Combine(AppFolder, "Resources", "values", "Strings.xml")).Root.Elements("string")
                .ToDictionary(s => (string)s.Attribute("name"), s => s.Value);
        }

        /// <summary>Starts the app's process: creates its [Application] class and runs OnCreate.</summary>
        public void StartApplication() => Run(CreateApplication);

        void CreateApplication()
        {
            Current = this;
            var type = app.GetTypes().Single(t => t.IsDefined(typeof(ApplicationAttribute)));
            var application = (Application)Activator.CreateInstance(type, IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.Phone = this;
            Application.Context = application;
            application.OnCreate();
        }

        /// <summary>Starts the process and its MainLauncher activity; extras are null for a launch from the home screen.</summary>
        public Activity Launch(Bundle extras = null)
        {
            Run(() =>
            {
                CreateApplication();
                var type = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
                Activity = (Activity)Activator.CreateInstance(type);
                Activity.Phone = this;
                Activity.Intent = new Intent { Extras = extras };
                Activity.OnCreate(null);
                Activity.OnResume();
            });
            return Activity;
        }

        /// <summary>Taps a view named by its id in the layout, or by its number.</summary>
        public void Tap(string view)
        {
            var found = Find(view);
            // Only the view's own visibility is checked, so a view inside a Gone group can still
            // be tapped, which a user on Android could not do.
            if (found.Visibility != ViewStates.Visible)
                throw new ArgumentException(view + " is not on the screen");
            Run(found.PerformClick);
        }

        public void Slide(string view, float left, float right)
        {
            var slider = Find(view) as RangeSliderView ?? throw new ArgumentException(view + " is not a slider");
            Run(() => { slider.LeftValue = left; slider.RightValue = right; });
        }

        /// <summary>Presses the positive or negative button of the top dialog, the one shown last.</summary>
        public void Ok() => Press(true);
        public void Cancel() => Press(false);

        public void Gps(double latitude, double longitude) => Run(() =>
        {
            if (!gpsEnabled)
                return;
            // Each fix reaches every listener at once, whatever interval it asked for; on Android
            // that interval is the least time between updates.
            foreach (var listener in locationManager.Listeners.Keys.ToList())
                listener.OnLocationChanged(new Location(LocationManager.GpsProvider) { Latitude = latitude, Longitude = longitude });
        });

        public void SetGps(bool enabled) => Run(() =>
        {
            gpsEnabled = enabled;
            // Every listener hears of the change even when the state stays the same; Android
            // reports only real changes.
            foreach (var listener in locationManager.Listeners.Keys.ToList())
            {
                if (enabled)
                    listener.OnProviderEnabled(LocationManager.GpsProvider);
                else
                    listener.OnProviderDisabled(LocationManager.GpsProvider);
            }
        });

        /// <summary>Leaves the screen: the activity is paused and destroyed.</summary>
        public void Back() => Run(() =>
        {
            Activity.OnPause();
            Activity.OnDestroy();
        });

        public View Find(string view)
        {
            if (Dialogs.Count > 0)
                throw new ArgumentException("a dialog covers the screen: ok or cancel it first");
            var id = int.TryParse(view, out var number) ? number : ResourceId("Id", view);
            return Activity.ContentView.Find(id) ?? throw new ArgumentException("no view " + view);
        }

        /// <summary>The screen as text: each visible view, then notifications, dialogs and location updates.</summary>
        public string Screen()
        {
            var text = new StringBuilder();
            Print(Activity.ContentView, text);
            foreach (var notification in Notifications)
                text.AppendLine($"notification {notification.Key}: {notification.Value.Title}: {notification.Value.Text} (icon {ResourceName("Drawable", notification.Value.Icon)}{(notification.Value.Ongoing ? ", ongoing" : "")})");
            foreach (var dialog in Dialogs)
                text.AppendLine($"dialog{(dialog == Dialogs.Last() ? " (top)" : "")}: {dialog.Title}: {dialog.Message} [ok: {dialog.PositiveText}]{(dialog.NegativeText != null ? " [cancel: " + dialog.NegativeText + "]" : "")}");
            foreach (var interval in locationManager.Listeners.Values)
                text.AppendLine($"location updates: every {interval} ms, gps {(gpsEnabled ? "on" : "off")}");
            return text.ToString();
        }

        void Print(View view, StringBuilder text)
        {
            // Only Gone hides a view here; an Invisible one is still printed, though Android does
            // not draw it.
            if (view.Visibility == ViewStates.Gone)
                return;
            if (view is ViewGroup)
                foreach (var child in view.Children)
                    Print(child, text);
            else
                text.AppendLine($"{ResourceName("Id", view.Id) ?? view.Id.ToString(),-26} {view.Describe()}");
        }

        void Press(bool positive) => Run(() =>
        {
            var dialog = Dialogs.LastOrDefault() ?? throw new ArgumentException("no dialog is shown");
            Dialogs.Remove(dialog);
            (positive ? dialog.Positive : dialog.Negative)?.Invoke(dialog, new DialogClickEventArgs());
        });

        /// <summary>Runs app code on the main thread, then the queue until nothing is left to run or awaited.</summary>
        void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(mainThread);
            try
            {
                action();
                mainThread.RunUntilIdle();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        internal void RunOnUiThread(Action action)
        {
            if (SynchronizationContext.Current == mainThread)
                action();
            else
                mainThread.Post(_ => action(), null);
        }

        Type ResourceClass(string kind) => app.GetTypes().Single(t => t.FullName.EndsWith(".Resource+" + kind));

        internal string ResourceName(string kind, int id) =>
            ResourceClass(kind).GetFields().FirstOrDefault(f => f.IsLiteral && (int)f.GetValue(null) == id)?.Name;

        int ResourceId(string kind, string name) =>
            (int?)ResourceClass(kind).GetField(name)?.GetValue(null) ?? throw new ArgumentException("no " + kind + " resource " + name);

        internal string GetString(int id) => strings[ResourceName("String", id)];

        internal View Inflate(int layout, Context context) =>
            Inflate(XDocument.Load(Path.Combine(AppFolder, "Resources", "layout", ResourceName("Layout", layout) + ".axml")).Root, context);

        /// <summary>
        /// Only android:id and visibility gone are read; Android applies every attribute, such as
        /// android:text, so text set in a layout stays empty here.
        /// </summary>
        View Inflate(XElement element, Context context)
        {
            var tag = element.Name.LocalName;
            var type = typeof(Phone).Assembly.GetType(tag.Contains('.') ? tag : "Android.Widget." + tag) ?? typeof(Phone).Assembly.GetType("Android.Views." + tag);
            var view = (View)Activator.CreateInstance(type, context);
            var id = (string)element.Attribute(android + "id");
            if (id != null)
                view.Id = ResourceId("Id", id.Substring(id.IndexOf('/') + 1));
            if ((string)element.Attribute(android + "visibility") == "gone")
                view.Visibility = ViewStates.Gone;
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Inflate(child, context));
            return view;
        }

        internal ISharedPreferences GetPreferences(string name) => new Preferences(Path.Combine(dataFolder, "shared_prefs", name + ".xml"));

        internal Java.Lang.Object GetSystemService(string name) =>
            name == Context.NotificationService ? new NotificationManager(this) : name == Context.LocationService ? locationManager : null;

        /// <summary>Creates the service, binds it, and hands the binder to the connection on the main thread.</summary>
        internal bool BindService(Intent intent, IServiceConnection connection)
        {
            var service = (Service)Activator.CreateInstance(intent.Component);
            service.Phone = this;
            var binder = service.OnBind(intent);
            mainThread.Post(_ => connection.OnServiceConnected(new ComponentName(service, intent.Component), binder), null);
            return true;
        }

        /// <summary>Android's main looper: work posted from any thread runs on the thread that pumps it.</summary>
        class MainThread : SynchronizationContext
        {
            readonly BlockingCollection<(SendOrPostCallback callback, object state)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
            int pendingOperations;

            public override void Post(SendOrPostCallback d, object state) => queue.Add((d, state));
            public override void OperationStarted() => Interlocked.Increment(ref pendingOperations);
            public override void OperationCompleted() => Interlocked.Decrement(ref pendingOperations);

            /// <summary>Runs queued work until the queue is empty and no async void method is still awaiting.</summary>
            public void RunUntilIdle()
            {
                while (true)
                {
                    if (queue.TryTake(out var work, Volatile.Read(ref pendingOperations) > 0 ? 50 : 0))
                        work.callback(work.state);
                    else if (Volatile.Read(ref pendingOperations) == 0)
                        return;
                }
            }
        }

        /// <summary>A shared preference file, kept as Android keeps it: a map of strings in XML.</summary>
        class Preferences : ISharedPreferences, ISharedPreferencesEditor
        {
            readonly string path;
            readonly Dictionary<string, string> changes = new Dictionary<string, string>();

            public Preferences(string path) { this.path = path; }

            Dictionary<string, string> Load() => File.Exists(path)
                ? XDocument.Load(path).Root.Elements().ToDictionary(e => (string)e.Attribute("name"), e => e.Value)
                : new Dictionary<string, string>();

            public string GetString(string key, string defValue) => Load().TryGetValue(key, out var value) ? value : defValue;

            public ISharedPreferencesEditor Edit() => new Preferences(path);

            public ISharedPreferencesEditor PutString(string key, string value)
            {
                changes[key] = value;
                return this;
            }

            public bool Commit()
            {
                var values = Load();
                foreach (var change in changes)
                    values[change.Key] = change.Value;
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                new XElement("map", values.Select(v => new XElement("string", new XAttribute("name", v.Key), v.Value))).Save(path);
                return true;
            }
        }
    }
}
