/*
 * Tests the Utils helpers inside a started process, covering stored settings and their defaults,
 * alert lists and the search target, and the bundled name list. Zlib inflation, great-circle
 * distance, offsetting a position by meters and location fuzzing are tested without starting a
 * process. Storage tests use two Stored calls on the same data folder, so the second sees only
 * what the first wrote to storage. The math tests compare against values worked from
 * LatLonAlt.EarthRadius.
 */
using System.IO.Compression;
using Newtonsoft.Json.Linq;

namespace PokeNotify.Tests;

public class UtilsTests : PhoneTest
{
    [Fact]
    public void EveryStoredSettingHasItsDefaultUntilSetAndKeepsItAcrossRelaunch()
    {
        var checkedAt = new DateTime(2026, 12, 1, 8, 30, 0);
        Stored(() =>
        {
            // These are the defaults on a fresh data folder, read before anything is written.
            Assert.Equal((0, 3000), (Utils.getMinDistanceToNotifyOn(), Utils.getMaxDistanceToNotifyOn()));
            Assert.Equal(DateTime.MinValue, Utils.getLastCheckedConfigTime());
            Assert.False(Utils.getClickedDonatePopUp());
            Assert.Equal(0, Utils.getTimesAppUsed());
            Assert.Null(Utils.getViewedMessage());
            Assert.False(Utils.getNotificationsStatus());
            Assert.Equal(new bool[152], Utils.getActivePokemon());
            Assert.Empty(Utils.getNotificationsList());
            Assert.Null(Utils.getPokemonToSearchFor());

            Utils.setMinDistanceToNotifyOn(100);
            Utils.setMaxDistanceToNotifyOn(2500);
            Utils.setLastCheckedConfigTime(checkedAt);
            Utils.setClickedDonatePopUp();
            Utils.incrementTimesAppUsed();
            Utils.incrementTimesAppUsed();
            Utils.setViewedMessage("m1");
            Utils.setNotificationsStatus(true);
            // A three-entry array reads back at length three, not padded to 152.
            Utils.setActivePokemon(new[] { true, false, true });
        });

        // A second process on the same folder means each value below comes from storage.
        Stored(() =>
        {
            Assert.Equal((100, 2500), (Utils.getMinDistanceToNotifyOn(), Utils.getMaxDistanceToNotifyOn()));
            Assert.Equal(checkedAt, Utils.getLastCheckedConfigTime());
            Assert.True(Utils.getClickedDonatePopUp());
            Assert.Equal(2, Utils.getTimesAppUsed());
            Assert.Equal("m1", Utils.getViewedMessage());
            Assert.True(Utils.getNotificationsStatus());
            Assert.Equal(new[] { true, false, true }, Utils.getActivePokemon());
        });
    }

    [Fact]
    public void StoredAlertsComeBackWholeAndASearchTargetCanBeCleared()
    {
        Stored(() =>
        {
            // No name is passed in: Pidgey is read back from pokedex id 16, and Pikachu from 25.
            var catchable = new CatchablePokemon(PokeNotifyApplication.Current, "11", 52.52, 13.405, "16", 1700000000);
            var nearby = new NearbyPokemon(PokeNotifyApplication.Current, "12", "25", 120, Utils.Direction.Northeast, 52.5, 13.4, 34.0);
            Utils.setNotificationsList(new List<GenericPokemon> { catchable, nearby });
            Utils.setPokemonToSearchFor(nearby);

            var stored = Utils.getNotificationsList();
            var storedCatchable = Assert.IsType<CatchablePokemon>(stored[0]);
            Assert.Equal(("11", "16", "Pidgey", 52.52, 13.405, 1700000000L),
                (storedCatchable.id, storedCatchable.pokedexId, storedCatchable.name, storedCatchable.latitude, storedCatchable.longitude, storedCatchable.originalExpirationInSeconds));
            var storedNearby = Assert.IsType<NearbyPokemon>(stored[1]);
            // The nearby alert comes back as a NearbyPokemon with its type, direction and search
            // point, so the list keeps each entry's own class.
            Assert.Equal((GenericPokemon.GenericPokemonType.Nearby, "12", "Pikachu", 120, Utils.Direction.Northeast, 52.5, 13.4, 34.0),
                (storedNearby.type, storedNearby.id, storedNearby.name, storedNearby.approximateDistanceFromUser, storedNearby.approximateDirectionFromUser,
                 storedNearby.latitudeSearched, storedNearby.longitudeSearched, storedNearby.altitudeSearched));
            Assert.Equal("Pikachu", Utils.getPokemonToSearchFor().name);

            Utils.setPokemonToSearchFor(null);
            Assert.Null(Utils.getPokemonToSearchFor());
        });
    }

    [Fact]
    public void AStoredAlertMissingAFieldCannotBeRead()
    {
        Stored(() =>
        {
            // The alert is written as raw JSON through saveToStorage so the stored entry lacks
            // latitude, and reading it must fail with ArgumentNullException.
            var withoutLatitude = JObject.FromObject(new { type = 1, id = 11, pokedexId = 16, longitude = 13.405, originalExpirationInSeconds = 1700000000 });
            PokeNotifyApplication.Current.saveToStorage(Utils.NOTIFICATIONS_LIST_CONFIG_KEY, new[] { withoutLatitude });

            Assert.Throws<ArgumentNullException>(() => Utils.getNotificationsList());
        });
    }

    [Fact]
    public void ThePokemonListIsTheBundledNamesInPokedexOrder()
    {
        Stored(() => { });
        var names = Utils.getPokemonList(PokeNotifyApplication.Current);

        Assert.Equal(151, names.Length);
        // Names sit at pokedex number minus one: 16 is index 15, and 151 is index 150.
        Assert.Equal(("Bulbasaur", "Pidgey", "Mew"), (names[0], names[15], names[150]));
    }

    [Fact]
    public void DecompressInflatesZlibDataLongerThanOneBuffer()
    {
        // These 10000 bytes cycle through 251 values, and ZLibStream wraps the deflate data in the
        // zlib header and trailer.
        var original = Enumerable.Range(0, 10000).Select(i => (byte)(i * 7 % 251)).ToArray();
        var compressed = new MemoryStream();
        // Disposing the ZLibStream flushes the last block, and MemoryStream.ToArray still works
        // after the stream is closed.
        using (var zlib = new ZLibStream(compressed, CompressionLevel.Optimal))
            zlib.Write(original);

        Assert.Equal(original, Utils.Decompress(compressed.ToArray()));
    }

    [Fact]
    public void DistanceIsTheGreatCircleInWholeMeters()
    {
        // One degree of arc along a meridian or the equator is 111195 m, which matches a radius
        // near 6371 km: 6371000 × π / 180 ≈ 111194.9, rounded up.
        Assert.Equal(111195, Utils.getDistanceFromLatLonInMeters(0, 0, 1, 0));
        Assert.Equal(111195, Utils.getDistanceFromLatLonInMeters(0, 0, 0, 1));
    }

    [Fact]
    public void DerivedPositionMovesNorthAndEastByMeters()
    {
        // The position moves 30 m north and 30 m east from 60° N, and the altitude passes through
        // unchanged.
        var moved = Utils.CalculateDerivedPosition(new LatLonAlt(60, 10, 34), 30, 30);

        // 30 m north is 30 / EarthRadius radians, converted to degrees.
        Assert.Equal(60 + 30 / LatLonAlt.EarthRadius * 180 / Math.PI, moved.Latitude, 12);
        // At 60 degrees a degree of longitude is half as long, so the same 30 m is twice the angle.
        Assert.Equal(10 + 2 * 30 / LatLonAlt.EarthRadius * 180 / Math.PI, moved.Longitude, 12);
        Assert.Equal(34, moved.Altitude);
    }

    [Fact]
    public void FuzzedLocationsMoveFifteenOrThirtyMetersEachWay()
    {
        // Fifty runs cover the random choices, and each axis must land on ±15 or ±30 m, never
        // zero.
        for (var i = 0; i < 50; i++)
        {
            var fuzzed = Utils.fuzzLocation(0, 0, 5);
            // This converts back to meters with the inverse formula; at latitude 0 a degree of
            // longitude has full length, so the same formula works for east.
            var north = Math.Round(fuzzed.Latitude * Math.PI / 180 * LatLonAlt.EarthRadius);
            var east = Math.Round(fuzzed.Longitude * Math.PI / 180 * LatLonAlt.EarthRadius);
            Assert.Contains(north, new double[] { -30, -15, 15, 30 });
            Assert.Contains(east, new double[] { -30, -15, 15, 30 });
        }
    }
}
