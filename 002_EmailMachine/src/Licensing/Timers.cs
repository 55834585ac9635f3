using System;
using System.Threading;

namespace Licensing
{
    // Counts running instances across processes (a named system semaphore).
    internal class NamedSemaphore
    {
        private readonly Semaphore semaphore;

        internal NamedSemaphore(int initialCount, int maximumCount, string name)
        {
            semaphore = new Semaphore(initialCount, maximumCount, name);
        }

        internal bool WaitOne(int millisecondsTimeout, bool exitContext)
        {
            return semaphore.WaitOne(millisecondsTimeout, exitContext);
        }

        internal void Release()
        {
            semaphore.Release();
        }

        internal void Close()
        {
            semaphore.Close();
        }
    }

    // Calls the handler after dueTime ms, then every period ms (period 0: once).
    internal class IntervalTimer : IDisposable
    {
        private readonly Timer timer;

        internal IntervalTimer(uint dueTime, uint period, EventHandler handler)
        {
            timer = new Timer(delegate { handler(this, EventArgs.Empty); }, null, (long)dueTime, period == 0 ? Timeout.Infinite : (long)period);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
