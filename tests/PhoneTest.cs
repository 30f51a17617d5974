using Android.OS;
using Android.Widget;
using PokeNotify;
using StandIn;

// The app keeps its process state in statics, as on a phone, so one launch runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PokeNotify.Tests;

/// <summary>Runs the app on the stand-in phone with a data folder of the test's own.</summary>
public abstract class PhoneTest : IDisposable
{
    protected readonly string dataFolder = Directory.CreateTempSubdirectory("pokenotify").FullName;

    /// <summary>A new run of the app's process on this test's data folder.</summary>
    protected Phone NewPhone() => new Phone(typeof(MainActivity).Assembly, dataFolder);

    /// <summary>Starts the process only, so a test can set stored values through Utils first.</summary>
    protected Phone Stored(Action setUp)
    {
        var phone = NewPhone();
        phone.StartApplication();
        setUp();
        return phone;
    }

    /// <summary>A launch in a new process after stored values were set through Utils.</summary>
    protected Phone LaunchAfter(Action setUp, Bundle extras = null)
    {
        Stored(setUp);
        var phone = NewPhone();
        phone.Launch(extras);
        return phone;
    }

    /// <summary>A launch within 12 hours of the last config check, so nothing is fetched.</summary>
    protected Phone Launch(Bundle extras = null, Action setUp = null) =>
        LaunchAfter(() => { Utils.setLastCheckedConfigTime(DateTime.Now); setUp?.Invoke(); }, extras);

    protected static string Text(Phone phone, string view) => ((TextView)phone.Find(view)).Text;

    protected static string AppString(Phone phone, int id) => phone.Activity.GetString(id);

    public virtual void Dispose() => Directory.Delete(dataFolder, true);
}
