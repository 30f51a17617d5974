/*
 * Stand-in for Android.Util.Log (Mono.Android), not the real host: lines go to the Phone's log.
 */
namespace Android.Util
{
    public static class Log
    {
        public static int Debug(string tag, string msg)
        {
            lock (StandIn.Phone.Current.Log)
            {
                StandIn.Phone.Current.Log.Add(tag + ": " + msg);
            }
            return 0;
        }
    }
}
