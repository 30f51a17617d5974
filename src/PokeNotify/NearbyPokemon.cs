/*
 * A creature reported near the user, with its rough distance and direction and the position the
 * search was made from.
 */
using Android.App;

namespace PokeNotify
{
    public class NearbyPokemon : GenericPokemon
    {
        public int approximateDistanceFromUser;
        public Utils.Direction approximateDirectionFromUser;
        public double latitudeSearched;
        public double longitudeSearched;
        public double altitudeSearched;

        public NearbyPokemon(Application context, string encounterId, string pokemonId, int distanceFromUser, Utils.Direction direction, double latitudeSearched, double longitudeSearched, double altitudeSearched)
            : base(context, GenericPokemonType.Nearby, encounterId, pokemonId)
        {
            approximateDistanceFromUser = distanceFromUser;
            approximateDirectionFromUser = direction;
            this.latitudeSearched = latitudeSearched;
            this.longitudeSearched = longitudeSearched;
            this.altitudeSearched = altitudeSearched;
        }
    }
}
