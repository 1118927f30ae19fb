// Stand-in for java.util.concurrent (Mono.Android's Java.Util.Concurrent): Semaphore and TimeUnit.
using System.Threading;

namespace Java.Util.Concurrent
{
    public class Semaphore : Java.Lang.Object
    {
        readonly SemaphoreSlim _permits;

        public Semaphore(int permits) { _permits = new SemaphoreSlim(permits); }

        public void Acquire() => _permits.Wait();
        public bool TryAcquire(long timeout, TimeUnit unit) => _permits.Wait((int)unit.ToMillis(timeout));
        public void Release() => _permits.Release();
    }

    public sealed class TimeUnit : Java.Lang.Object
    {
        readonly long _millis;
        TimeUnit(long millis) { _millis = millis; }

        /// <summary>
        /// Only Milliseconds exists here; Java's TimeUnit has other units too.
        /// </summary>
        public static TimeUnit Milliseconds { get; } = new TimeUnit(1);
        public long ToMillis(long duration) => duration * _millis;
    }
}
