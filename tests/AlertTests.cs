/*
 * Launches the app with notification extras in a bundle and checks what each alert type does. A
 * catchable alert opens a map and shows a bar that leads to the web map, and a nearby alert shows
 * a dialog and stores its search target. A bundle without a usable type does nothing. Most
 * launches go through PhoneTest.Launch, and the stored use count and config check time show which
 * path a launch took.
 */
using Android.OS;
using Android.Views;
using Newtonsoft.Json;

namespace PokeNotify.Tests;

public class AlertTests : PhoneTest
{
    [Fact]
    public void ACatchableAlertOpensTheMapAndTheBarOpensTheWebMap()
    {
        var extras = new Bundle();
        extras.PutInt("type", 1);
        extras.PutString("name", "Pidgey");
        extras.PutDouble("lat", 52.52);
        extras.PutDouble("lon", 13.405);
        extras.PutString("friendlyExpiration", "14:05");
        // Launch stamps the config check time before starting, and the use count of 1 below shows
        // this alert launch counted as one use.
        var phone = Launch(extras);

        Assert.Equal(new[] { "geo:52.52,13.405?q=52.52,13.405(Pidgey (until 14:05))" }, phone.Opened);
        Assert.Equal(string.Format(AppString(phone, Resource.String.PokemonLocalTrackingMessage), "Pidgey"), Text(phone, "noMaps"));
        Assert.Equal(1, Utils.getTimesAppUsed());

        phone.Tap("noMaps");
        Assert.Equal("https://www.google.com/maps?q=52.52,13.405(Pidgey (until 14:05))", phone.Opened[1]);
        Assert.Equal(ViewStates.Gone, phone.Find("noMaps").Visibility);
    }

    [Fact]
    public void ANearbyAlertStoresTheSearchTargetAndTellsItsDirection()
    {
        // A Nearby direction is told as "nowhere" instead of a compass word, next to the ordinary
        // Northeast case.
        foreach (var (direction, told) in new[] { (Utils.Direction.Northeast, "northeast"), (Utils.Direction.Nearby, "nowhere") })
        {
            var extras = new Bundle();
            extras.PutInt("type", 2);
            extras.PutString("name", "Pikachu");
            // The extra is built inside Stored so that PokeNotifyApplication.Current, passed to
            // the constructor, belongs to a started process.
            Stored(() => extras.PutString("pokemonToSearchFor", JsonConvert.SerializeObject(
                new NearbyPokemon(PokeNotifyApplication.Current, "12", "25", 120, direction, 52.5, 13.4, 34.0))));
            var phone = Launch(extras);

            var dialog = Assert.Single(phone.Dialogs);
            Assert.Equal(string.Format(AppString(phone, Resource.String.NearbyPokemonAlert), "Pikachu"), dialog.Title);
            Assert.Equal(string.Format(AppString(phone, Resource.String.PokemonNearbyNotificationDescription), "Pikachu", told), dialog.Message);
            Assert.Equal(("12", direction), (Utils.getPokemonToSearchFor().id, Utils.getPokemonToSearchFor().approximateDirectionFromUser));
            phone.Ok();
            Assert.Empty(phone.Dialogs);
        }
        // Both launches share this test's data folder, so the use count adds up to 2 over the
        // loop.
        Assert.Equal(2, Utils.getTimesAppUsed());
    }

    [Fact]
    public void ExtrasWithoutATypeDoNothingAndSkipTheConfigCheck()
    {
        foreach (var type in new int?[] { null, 0 })
        {
            var extras = new Bundle();
            extras.PutString("name", "Pidgey");
            if (type != null)
                extras.PutInt("type", type.Value);
            // NewPhone().Launch bypasses PhoneTest.Launch, which would stamp the config time, so
            // an unchanged MinValue shows the launch never reached the config check.
            var phone = NewPhone();
            phone.Launch(extras);

            Assert.Empty(phone.Opened);
            Assert.Empty(phone.Dialogs);
            Assert.Equal(0, Utils.getTimesAppUsed());
            Assert.Equal(DateTime.MinValue, Utils.getLastCheckedConfigTime());
        }
    }
}
