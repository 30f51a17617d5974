/*
 * Stand-in for Android.Content and Android.Content.Res (Mono.Android), not the real host: just the
 * members this app calls, served by the Phone that plays the device.
 */
using System;
using System.IO;
using Android.Content.Res;
using Android.OS;
using StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string LocationService = "location";

        internal Phone Phone;

        public string PackageName => Phone.PackageName;

        public AssetManager Assets => new AssetManager(Phone);

        public string GetString(int resId) => Phone.GetString(resId);

        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Phone.GetPreferences(name);

        public Java.Lang.Object GetSystemService(string name) => Phone.GetSystemService(name);

        /// <summary>
        /// Only records the intent's data text in Phone.Opened; Android would start a matching
        /// activity, such as a browser for a view intent.
        /// </summary>
        public void StartActivity(Intent intent) => Phone.Opened.Add(intent.Data.ToString());

        /// <summary>
        /// Flags are ignored and each call creates a new service; Android binds further clients to
        /// the one running instance.
        /// </summary>
        public bool BindService(Intent service, IServiceConnection connection, Bind flags) => Phone.BindService(service, connection);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        public Intent() { }
        public Intent(string action, Android.Net.Uri uri) { Data = uri; }
        public Intent(Context packageContext, Type type) { Component = type; }

        public Android.Net.Uri Data { get; }
        public Bundle Extras { get; internal set; }
        internal Type Component { get; }
    }

    public class ComponentName : Java.Lang.Object
    {
        public ComponentName(Context context, Type type) { }
    }

    public interface IServiceConnection
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    [Flags]
    public enum Bind { AutoCreate = 1 }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        readonly Phone phone;

        internal AssetManager(Phone phone) { this.phone = phone; }

        public Stream Open(string fileName) => File.OpenRead(Path.Combine(phone.AppFolder, "Assets", fileName));
    }
}
