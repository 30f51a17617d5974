/*
 * Persists the app's settings as JSON strings in Android shared preferences and rebuilds them as
 * typed values, with a fixed default for any setting that was never saved. Every getter and setter
 * goes through the saveToStorage and getFromStorage extension methods on the running
 * PokeNotifyApplication, so all settings share one preference file named after the package. Stored
 * creature lists come back as raw JSON tokens, and getPokemonFromRawObject turns them into
 * CatchablePokemon or NearbyPokemon. The file also has helpers to read the bundled name list,
 * fetch the remote ConfigInfo, inflate compressed bytes, and do the distance and offset arithmetic
 * used to measure and blur coordinates.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;

using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

using System.IO;
using System;
using System.Net.Http;
using System.Linq;
using Android.Locations;
using Newtonsoft.Json.Linq;

namespace PokeNotify
{
    public static class Utils
    {
        /// <summary>
        /// The numeric values matter because directions are stored and read back as ints, so
        /// "approximateDirectionFromUser" values of 1 to 9 map onto these members.
        /// </summary>
        public enum Direction { Nearby = 1, North = 2, South = 3, East = 4, West = 5, Northeast = 6, Southeast = 7, Northwest = 8, Southwest = 9 };

        /// <summary>
        /// Keys into the shared preference file. Renaming one makes any value saved under the old
        /// key unreachable, and its getter falls back to its default.
        /// </summary>
        public const string NOTIFICATIONS_ENABLED_CONFIG_KEY = "NotificationsEnabled";
        public const string POKEMON_ACTIVE_CONFIG_KEY = "PokemonActive2";
        public const string NOTIFICATIONS_LIST_CONFIG_KEY = "NotificationsList11";
        public const string POKEMON_TO_SEARCH_FOR_CONFIG_KEY = "PokemonToSearchFor";
        public const string VIEWED_MESSAGE_CONFIG_KEY = "ViewedMessage1";
        public const string CLICKED_DONATE_CONFIG_KEY = "ClickedDonate";
        public const string TIMES_USED_APP_CONFIG_KEY = "TimesUsedTheApp";
        public const string LAST_CHECKED_CONFIG_TIME_CONFIG_KEY = "LastCheckedConfigTime";
        public const string MAX_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY = "MaxDistanceToNotifyOn2";
        public const string MIN_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY = "MinDistanceToNotifyOn2";

        public static void setMaxDistanceToNotifyOn(int maxDistanceMeters)
        {
            PokeNotifyApplication.Current.saveToStorage(MAX_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY, maxDistanceMeters);
        }

        /// <summary>
        /// Defaults to 3000 m, which is also the slider's maximum in MainActivity. The stored value
        /// comes back from JSON as a boxed long, so it is parsed through its string form rather
        /// than cast to int.
        /// </summary>
        public static int getMaxDistanceToNotifyOn()
        {
            var storedData = PokeNotifyApplication.Current.getFromStorage(MAX_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY);
            if (storedData == null)
            {
                return Constants.MAX_DISTANCE_TO_NOTIFY_ON_METERS_DEFAULT;
            }

            return Java.Lang.Integer.ParseInt(storedData.ToString());
        }
        public static void setMinDistanceToNotifyOn(int minDistanceMeters)
        {
            PokeNotifyApplication.Current.saveToStorage(MIN_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY, minDistanceMeters);
        }

        /// <summary>
        /// Defaults to 0 m, the slider's minimum, so a fresh install alerts on anything from 0 to
        /// 3000 m.
        /// </summary>
        public static int getMinDistanceToNotifyOn()
        {
            var storedData = PokeNotifyApplication.Current.getFromStorage(MIN_DISTANCE_TO_NOTIFY_ON_CONFIG_KEY);
            if (storedData == null)
            {
                return Constants.MIN_DISTANCE_TO_NOTIFY_ON_METERS_DEFAULT;
            }

            return Java.Lang.Integer.ParseInt(storedData.ToString());
        }
        public static void setLastCheckedConfigTime(DateTime datetime)
        {
            PokeNotifyApplication.Current.saveToStorage(LAST_CHECKED_CONFIG_TIME_CONFIG_KEY, datetime.Ticks);
        }

        /// <summary>
        /// The ticks are saved as a JSON number and come back as a boxed long, which is why a
        /// direct cast works here. A missing value gives DateTime.MinValue, so the first 12-hour
        /// check in MainActivity always passes.
        /// </summary>
        public static DateTime getLastCheckedConfigTime()
        {
            var storedData = PokeNotifyApplication.Current.getFromStorage(LAST_CHECKED_CONFIG_TIME_CONFIG_KEY);
            if (storedData == null)
            {
                return DateTime.MinValue;
            }

            return new DateTime((long)storedData);
        }

        public static void setClickedDonatePopUp()
        {
            PokeNotifyApplication.Current.saveToStorage(CLICKED_DONATE_CONFIG_KEY, true);
        }

        /// <summary>
        /// Any stored value counts as clicked; the stored true itself is never read.
        /// </summary>
        public static bool getClickedDonatePopUp()
        {
            return PokeNotifyApplication.Current.getFromStorage(CLICKED_DONATE_CONFIG_KEY) != null;
        }

        /// <summary>
        /// The read and the write are separate, so the count goes 0 to 1 on the first call because
        /// the getter's default is 0.
        /// </summary>
        public static void incrementTimesAppUsed()
        {
            var timesAppUsed = getTimesAppUsed();
            PokeNotifyApplication.Current.saveToStorage(TIMES_USED_APP_CONFIG_KEY, timesAppUsed+1);
        }

        public static int getTimesAppUsed()
        {
            var storedData = PokeNotifyApplication.Current.getFromStorage(TIMES_USED_APP_CONFIG_KEY);
            if (storedData == null)
            {
                return 0;
            }

            return Java.Lang.Integer.ParseInt(storedData.ToString());
        }

        public static void setViewedMessage(string messageId)
        {
            PokeNotifyApplication.Current.saveToStorage(VIEWED_MESSAGE_CONFIG_KEY, messageId);
        }

        /// <summary>
        /// Returns null until a message id has been saved.
        /// </summary>
        public static string getViewedMessage()
        {
            return (string)PokeNotifyApplication.Current.getFromStorage(VIEWED_MESSAGE_CONFIG_KEY);
        }

        public static void setNotificationsList(IList<GenericPokemon> notificationsList)
        {
            PokeNotifyApplication.Current.saveToStorage(NOTIFICATIONS_LIST_CONFIG_KEY, notificationsList);
        }

		public static void setPokemonToSearchFor(NearbyPokemon pokemon)
		{
			PokeNotifyApplication.Current.saveToStorage(POKEMON_TO_SEARCH_FOR_CONFIG_KEY, pokemon);
		}

		/// <summary>
		/// Saving null stores the JSON text "null", which deserializes back to null, so after
		/// setPokemonToSearchFor(null) this returns null as well.
		/// </summary>
		public static NearbyPokemon getPokemonToSearchFor()
		{
            var storedData = PokeNotifyApplication.Current.getFromStorage(POKEMON_TO_SEARCH_FOR_CONFIG_KEY);
            if (storedData != null)
            {
				return (NearbyPokemon)getPokemonFromRawObject((JToken)storedData);
            }
            
            return null;
		}

        /// <summary>
        /// Always returns a list, empty when nothing was stored. Each element is rebuilt by
        /// getPokemonFromRawObject, so the stored JSON must carry the field names that method
        /// reads.
        /// </summary>
        public static IList<GenericPokemon> getNotificationsList()
        {
            var notificationsList = new List<GenericPokemon>();

            var storedData = PokeNotifyApplication.Current.getFromStorage(NOTIFICATIONS_LIST_CONFIG_KEY);
            if (storedData != null)
            {
                foreach (JToken item in (JArray)storedData)
                {
                    notificationsList.Add(getPokemonFromRawObject(item));
                }
            }

            return notificationsList;
        }

		/// <summary>
		/// Chooses the concrete type from the "type" field. Catchable entries need id, coordinates,
		/// pokedexId and originalExpirationInSeconds; every other type value is read as a
		/// NearbyPokemon with distance, direction and the searched position. A missing field makes
		/// the explicit casts throw.
		/// </summary>
		public static GenericPokemon getPokemonFromRawObject(JToken item)
		{
			GenericPokemon pokemon;
			if ((int)item["type"] == (int)GenericPokemon.GenericPokemonType.Catchable)
			{
				var encounterId = ((int)item["id"]) + ""; //Hack to make it turn into a string
				var latitude = (double)item["latitude"];
				var longitude = (double)item["longitude"];
				var pokemonId = ((int)item["pokedexId"]) + ""; //Hack to make it turn into a string
				var originalExpirationInSeconds = (long)item["originalExpirationInSeconds"];
				pokemon = new CatchablePokemon(PokeNotifyApplication.Current, encounterId, latitude, longitude, pokemonId, originalExpirationInSeconds);
			}
			else
			{
				var encounterIdNearby = ((int)item["id"]) + ""; //Hack to make it turn into a string
				var pokemonIdNearby = ((int)item["pokedexId"]) + ""; //Hack to make it turn into a string
				var distanceFromUser = (int)item["approximateDistanceFromUser"];
                var directionFromUser = (Direction)((int)item["approximateDirectionFromUser"]);
				var latitudeSearched = (double)item["latitudeSearched"];
				var longitudeSearched = (double)item["longitudeSearched"];
				var altitudeSearched = (double)item["altitudeSearched"];
				pokemon = new NearbyPokemon(PokeNotifyApplication.Current, encounterIdNearby, pokemonIdNearby, distanceFromUser, directionFromUser, latitudeSearched, longitudeSearched, altitudeSearched);
			}

			return pokemon;
		}

        /// <summary>
        /// Reads the bundled asset "pokemon.txt" as a JSON array of names. The position of each
        /// name is the index used by the active-creature flags and the checklist box Ids, so the
        /// file order must stay fixed.
        /// </summary>
        public static string[] getPokemonList(Context context)
        {
            string pokemonJson;
            using (StreamReader sr = new StreamReader(context.Assets.Open("pokemon.txt")))
            {
                pokemonJson = sr.ReadToEnd();
            }

            return JsonConvert.DeserializeObject<string[]>(pokemonJson);
        }

        public static void setNotificationsStatus(bool notificationsEnabled)
        {
            PokeNotifyApplication.Current.saveToStorage(NOTIFICATIONS_ENABLED_CONFIG_KEY, notificationsEnabled);
        }

        /// <summary>
        /// The stored value comes back as a boxed bool, or null when unset, and null means alerts
        /// are off.
        /// </summary>
        public static bool getNotificationsStatus()
        {
            var notificationsEnabled = (bool?)PokeNotifyApplication.Current.getFromStorage(NOTIFICATIONS_ENABLED_CONFIG_KEY);
            return notificationsEnabled ?? false;
        }

        public static void setActivePokemon(bool[] activePokemon)
        {
            PokeNotifyApplication.Current.saveToStorage(POKEMON_ACTIVE_CONFIG_KEY, activePokemon);
        }

        /// <summary>
        /// With nothing stored, this returns 152 false flags. Otherwise the stored JSON array is
        /// converted element by element, and its length is whatever was last saved.
        /// </summary>
        public static bool[] getActivePokemon()
        {
            var storedData = PokeNotifyApplication.Current.getFromStorage(POKEMON_ACTIVE_CONFIG_KEY);
            if (storedData == null)
            {
                return new bool[152];
            }

            return ((JArray)storedData).Select(jv => (bool)jv).ToArray();
        }

        /// <summary>
        /// Extension on Application so callers use PokeNotifyApplication.Current. An unset key
        /// yields the empty string default and becomes null. Other values deserialize to object:
        /// numbers come back boxed, such as long for integers, while arrays and objects come back
        /// as JToken, which is why callers cast to JArray or JToken.
        /// </summary>
        public static object getFromStorage(this Application application, string key)
        {
            var valueString = Application.Context.GetSharedPreferences(application.PackageName, FileCreationMode.Private).GetString(key, string.Empty);
            if (valueString == string.Empty)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<object>(valueString);
        }

        /// <summary>
        /// Every value, including strings and bools, is written as its JSON text. Commit writes
        /// synchronously, so a getter called right after sees the new value.
        /// </summary>
        public static void saveToStorage(this Application application, string key, object value)
        {
            var valuesEditor = Application.Context.GetSharedPreferences(application.PackageName, FileCreationMode.Private).Edit();
            valuesEditor.PutString(key, JsonConvert.SerializeObject(value));
            valuesEditor.Commit();
        }

        /// <summary>
        /// Builds a fresh HttpClient for each call and disposes it with the response. An empty body
        /// gives null, and otherwise the JSON is mapped onto the ConfigInfo, VersionInfo and
        /// MessageInfo fields by name. Network errors propagate to the awaiting caller.
        /// </summary>
        public static async System.Threading.Tasks.Task<ConfigInfo> getConfigInfo()
        {
            using var httpClient = new HttpClient();
            var url = Environment.GetEnvironmentVariable("CONFIG_URL") ?? "https://links.example/config";
            using var response = await httpClient.GetAsync(url);

            var jsonString = await response.Content.ReadAsStringAsync();
            if (jsonString == null || jsonString == string.Empty)
            {
                return null;
            }

            return JsonConvert.DeserializeObject<ConfigInfo>(jsonString);
        }

        /// <summary>
        /// Inflates zlib-compressed bytes through SharpZipLib, copying 4096-byte chunks into memory
        /// until Read reports no more data.
        /// </summary>
        public static byte[] Decompress(byte[] Bytes)
        {
            InflaterInputStream inflaterStream = new InflaterInputStream(new MemoryStream(Bytes));
            MemoryStream outStream = new MemoryStream();

            byte[] buffer = new byte[4096];
            while (true)
            {
                int read = inflaterStream.Read(buffer, 0, buffer.Length);

                if (read <= 0)
                    break;

                outStream.Write(buffer, 0, read);
            }

            inflaterStream.Close();

            return outStream.ToArray();
        }

        /// <summary>
        /// Haversine great-circle distance on a sphere of radius 6371 km, returned in whole meters.
        /// For example, points one degree of latitude apart give c of about 0.017453 rad, and 6371
        /// × 0.017453 × 1000 comes to about 111195 m.
        /// </summary>
        public static double getDistanceFromLatLonInMeters(double latitude1, double longitude1, double latitude2, double longitude2)
        {
            int R = 6371;
            var dLat = deg2rad(latitude2 - latitude1);
            var dLon = deg2rad(longitude2 - longitude1);

            var a = Java.Lang.Math.Sin(dLat / 2) * Java.Lang.Math.Sin(dLat / 2) + Java.Lang.Math.Cos(deg2rad(latitude1)) * Java.Lang.Math.Cos(deg2rad(latitude2)) * Java.Lang.Math.Sin(dLon / 2) * Java.Lang.Math.Sin(dLon / 2);
            var c = 2 * Java.Lang.Math.Atan2(Java.Lang.Math.Sqrt(a), Java.Lang.Math.Sqrt(1 - a));
            return Math.Round(R * c * 1000);
        }

        private static double deg2rad(double degree)
        {
            return degree * (Math.PI / 180);
        }

        /// <summary>
        /// Flat-earth approximation that shifts a point by rangeN meters north and rangeE meters
        /// east. The east shift is divided by cos(latitude) because longitude lines converge toward
        /// the poles. For example, 30 m north gives 30 / 6378137 ≈ 4.70e-6 rad, which is about
        /// 0.00027 degrees of latitude.
        /// </summary>
        public static LatLonAlt CalculateDerivedPosition(LatLonAlt source, double rangeN, double rangeE)
        {
            double dn = rangeN / LatLonAlt.EarthRadius;
            double de = rangeE / (LatLonAlt.EarthRadius * Math.Cos(Math.PI * source.Latitude / 180));

            double latN = source.Latitude + (dn * 180 / Math.PI);
            double lonE = source.Longitude + (de * 180 / Math.PI);

            return new LatLonAlt(latN, lonE, source.Altitude);
        }

        /// <summary>
        /// Moves the point by a random offset in each axis. Each offset starts at 30, may be
        /// negated and may be halved with integer division, so it ends as one of 30, 15, -30 or -15
        /// meters.
        /// </summary>
        public static LatLonAlt fuzzLocation(double lat, double lon, double altitude)
        {
            Random rnd = new Random();
            LatLonAlt source = new LatLonAlt(lat, lon, altitude);

            var northOffset = Constants.FUZZ_LOCATION_METER_RANGE;
            var eastOffset = northOffset;

            if (rnd.NextDouble() >= 0.5)
            {
                northOffset = northOffset * -1;
            }

            if (rnd.NextDouble() >= 0.5)
            {
                northOffset = northOffset / 2;
            }
            if (rnd.NextDouble() >= 0.5)
            {
                eastOffset = eastOffset * -1;
            }

            if (rnd.NextDouble() >= 0.5)
            {
                eastOffset = eastOffset / 2;
            }

            // Both offsets come from the same random steps, so the spread is the same on each axis.
            return CalculateDerivedPosition(source, northOffset, eastOffset);
        }
    }

    public class LatLonAlt
    {
        /// <summary>
        /// Meters, the WGS84 equatorial radius, used only by CalculateDerivedPosition.
        /// </summary>
        public const double EarthRadius = 6378137.0;
        public double Latitude;
        public double Longitude;
        public double Altitude;

        public LatLonAlt(double latitude, double longitude, double altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

    }

    /// <summary>
    /// Shape of the remote config JSON. Newtonsoft matches these public fields to the JSON keys by
    /// name, and missing keys leave them null, which checkConfig tests for.
    /// </summary>
    public class ConfigInfo
    {
        public VersionInfo latestVersion;
        public MessageInfo message;
    }

    public class VersionInfo
    {
        public string versionId;
        public string versionMessage;
        public string versionDownloadUrl;
    }

    public class MessageInfo
    {
        public string messageId;
        public string messageText;
        public string messageUrl;
    }
}
