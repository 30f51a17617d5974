/*
 * A creature close enough to catch, at a known point until its expiration time.
 */
using Android.App;

namespace PokeNotify
{
    public class CatchablePokemon : GenericPokemon
    {
        public double latitude;
        public double longitude;
        public long originalExpirationInSeconds;

        public CatchablePokemon(Application context, string encounterId, double latitude, double longitude, string pokemonId, long originalExpirationInSeconds)
            : base(context, GenericPokemonType.Catchable, encounterId, pokemonId)
        {
            this.latitude = latitude;
            this.longitude = longitude;
            this.originalExpirationInSeconds = originalExpirationInSeconds;
        }
    }
}
