/*
 * What every stored creature alert shares: its type, encounter id, pokedex id and the name read
 * from the bundled list. The public fields are saved as JSON under these names, and
 * Utils.getPokemonFromRawObject reads them back.
 */
using Android.App;

namespace PokeNotify
{
    public abstract class GenericPokemon
    {
        /// <summary>
        /// Sent as the int "type" extra of an alert, where 0 means the launch is not from an
        /// alert, so neither member is 0.
        /// </summary>
        public enum GenericPokemonType { Catchable = 1, Nearby = 2 };

        public GenericPokemonType type;
        public string id;
        public string pokedexId;
        public string name;

        protected GenericPokemon(Application context, GenericPokemonType type, string encounterId, string pokemonId)
        {
            this.type = type;
            id = encounterId;
            pokedexId = pokemonId;
            name = Utils.getPokemonList(context)[int.Parse(pokemonId) - 1];
        }
    }
}
