/*
 * Checks the alerts button on the main screen. Switching it on saves the status, posts an ongoing
 * notification and starts location updates. Switching it off, or leaving the screen, undoes all
 * three and clears the stored search target. Whether updates run is read from the log, by feeding
 * a GPS fix and looking for the line MainActivity writes when one arrives.
 */
namespace PokeNotify.Tests;

public class AlertsSwitchTests : PhoneTest
{
    /// <summary>
    /// This line shows up in the log only when a fix reaches MainActivity, so its absence after a
    /// Gps call means the location handlers are gone.
    /// </summary>
    const string FixReached = "MainActivity: Foreground updating";

    static NearbyPokemon SearchTarget() =>
        new NearbyPokemon(PokeNotifyApplication.Current, "12", "25", 120, Utils.Direction.North, 52.5, 13.4, 34.0);

    [Fact]
    public void TheAlertsButtonSwitchesTheNotificationAndLocationUpdates()
    {
        var phone = Launch();
        phone.Tap("notificationEnableDisable");

        Assert.Equal(AppString(phone, Resource.String.NotificationsButtonEnabled), Text(phone, "notificationEnableDisable"));
        Assert.True(Utils.getNotificationsStatus());
        var running = Assert.Single(phone.Notifications).Value;
        Assert.Equal((AppString(phone, Resource.String.RunningNotificationText), Resource.Drawable.logo, true), (running.Text, running.Icon, running.Ongoing));
        phone.Gps(52.52, 13.405);
        Assert.Contains(FixReached, phone.Log);

        // A target is set before switching off so the test can see the switch clear it.
        Utils.setPokemonToSearchFor(SearchTarget());
        phone.Tap("notificationEnableDisable");
        Assert.Equal(AppString(phone, Resource.String.NotificationsButtonDisabled), Text(phone, "notificationEnableDisable"));
        Assert.False(Utils.getNotificationsStatus());
        Assert.Empty(phone.Notifications);
        Assert.Null(Utils.getPokemonToSearchFor());
        // Clearing the log leaves only lines from the fix sent after switching off.
        phone.Log.Clear();
        phone.Gps(52.52, 13.405);
        Assert.DoesNotContain(FixReached, phone.Log);
    }

    [Fact]
    public void ARelaunchWithAlertsOnResumesLocationUpdates()
    {
        // There is no tap here: the stored status alone must restart updates at launch.
        var phone = Launch(setUp: () => Utils.setNotificationsStatus(true));
        phone.Gps(52.52, 13.405);

        Assert.Contains(FixReached, phone.Log);
    }

    [Fact]
    public void ProviderChangesReachTheHandlers()
    {
        var phone = Launch(setUp: () => Utils.setNotificationsStatus(true));
        phone.SetGps(false);
        phone.SetGps(true);

        // Only provider lines are compared, in order, disabled first and then enabled.
        Assert.Equal(new[] { "MainActivity: Location provider disabled event raised", "MainActivity: Location provider enabled event raised" },
            phone.Log.Where(line => line.Contains("provider")));
    }

    [Fact]
    public void LeavingTheScreenClearsTheSearchTargetTheNotificationAndTheLocationHandlers()
    {
        var phone = Launch();
        phone.Tap("notificationEnableDisable");
        Utils.setPokemonToSearchFor(SearchTarget());
        phone.Back();

        Assert.Null(Utils.getPokemonToSearchFor());
        Assert.Empty(phone.Notifications);
        phone.Log.Clear();
        phone.Gps(52.52, 13.405);
        Assert.DoesNotContain(FixReached, phone.Log);
    }
}
