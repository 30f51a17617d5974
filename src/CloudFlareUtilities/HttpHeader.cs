/*
 * Names the HTTP header fields used in requests and responses, so each is spelled once.
 */
namespace CloudFlareUtilities
{
    internal static class HttpHeader
    {
        public const string UserAgent = "User-Agent";
        public const string Cookie = "Cookie";
        public const string SetCookie = "Set-Cookie";
        public const string Refresh = "Refresh";
    }
}
