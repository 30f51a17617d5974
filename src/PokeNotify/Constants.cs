/*
 * Holds the app's fixed settings for version, timing, search distances, unit conversion, donation
 * prompts and cached config.
 */
namespace PokeNotify
{
    public static class Constants
    {
        public const string CURRENT_VERSION_ID = "5.0";

        /// <summary>
        /// 60000 milliseconds, so location updates are queried once a minute.
        /// </summary>
        public const int LOCATION_UPDATES_QUERY_TIME_MILLISECONDS = 60000;


        //number of seconds to wait for the getmapobjects job to complete if it does not return a "finished" response
        public const int QUERY_GET_POKEMON_JOB_COMPLETE_TIMEOUT_SECONDS = 30;
        //number of times to retry the getamapobjects request if it does not come back after this number of seconds
        public const int QUERY_GET_POKEMON_JOB_COMPLETE_TRIES_IN_A_ROW_LIMIT = 7;
        /// <summary>
        /// Radius in meters for nearby results, wider than the 70-meter radius for catchable ones.
        /// </summary>
        public const int METERS_DISTANCE_NEARBY_POKEMON_ARE_RETURNED_IN = 200;
        public const int METERS_DISTANCE_CATCHABLE_POKEMON_ARE_RETURNED_IN = 70;

        /// <summary>
        /// Multiply radians by this to get degrees, so pi radians gives about 180.
        /// </summary>
        public const double RADIANS_TO_DEGREES = 57.2958;
        public const double DEGREES_TO_RADIANS = 0.0174533;

        /// <summary>
        /// 5000 milliseconds, five seconds between map object requests.
        /// </summary>
        public const int MILLISECONDS_BETWEEN_POKEMONGO_GETMAPOBJECTS_REQUESTS = 5000;

        //random amount of meters to fuzz location by
        public const int FUZZ_LOCATION_METER_RANGE = 30;
        
        public const int GORADAR_METERS_RADIUS_TO_SEARCH_IN = 1000;

        public const int NUM_TIMES_USED_APP_BEFORE_ASK_TO_DONATE = 5;

        public const int NUM_HOURS_TO_CACHE_CLOUD_CONFIG = 12;

        /// <summary>
        /// Default upper and lower bounds, in meters, for the alert distance: 0 to 3000.
        /// </summary>
        public const int MAX_DISTANCE_TO_NOTIFY_ON_METERS_DEFAULT = 3000;
        public const int MIN_DISTANCE_TO_NOTIFY_ON_METERS_DEFAULT = 0;
    }
}
