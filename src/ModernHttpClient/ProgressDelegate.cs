/*
 * Defines the callback that reports download progress as bytes arrive.
 */
namespace ModernHttpClient
{
    public delegate void ProgressDelegate(long bytes, long totalBytes, long totalBytesExpected);
}
