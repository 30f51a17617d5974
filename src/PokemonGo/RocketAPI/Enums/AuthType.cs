/*
 * Names the two account kinds a login can use: Google and Ptc.
 */
namespace PokemonGo.RocketAPI.Enums
{
    public enum AuthType
    {
        Google,
        Ptc
    }
}
