/*
 * Stand-in for Android.Runtime (Mono.Android), not the real host: resource ids are fixed here,
 * so there is nothing to update.
 */
namespace Android.Runtime
{
    public enum JniHandleOwnership { DoNotTransfer = 0 }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}
