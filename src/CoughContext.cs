/*
 * Holds the cough type, the cancellation source that stops it, and its lazily started task.
 */
namespace Undying
{
    public enum CoughType
    {
        BuffCough,
        FogCough
    }

    public class CoughContext
    {
        public CoughType Type;
        public System.Threading.CancellationTokenSource TokenSource;
        public Cysharp.Threading.Tasks.AsyncLazy CoughTask;
    }
}
