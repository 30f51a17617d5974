/*
 * Defines the callback that receives a Google device code and its uri.
 */
namespace PokemonGo.RocketAPI.Rpc
{
    public delegate void GoogleDeviceCodeDelegate(string code, string uri);
}
