// Stand-in for an Android looper thread: runs posted work and due timers in order, with a SynchronizationContext so awaits come back to it; the phone's main looper is one.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace StandIn
{
    internal sealed class LoopThread : SynchronizationContext
    {
        /// <summary>Runs after every work item on the main thread (the Forms platform works out the visible page).</summary>
        internal static Action AfterWork;

        readonly object _gate = new object();
        readonly Queue<Action> _queue = new Queue<Action>();
        readonly List<KeyValuePair<DateTime, Action>> _timers = new List<KeyValuePair<DateTime, Action>>();
        readonly Thread _thread;
        readonly bool _main;
        bool _quit, _running;

        /// <summary>The looper of the calling thread, if it is one.</summary>
        [ThreadStatic] internal static LoopThread Current;

        public LoopThread(string name, bool main)
        {
            _main = main;
            _thread = new Thread(Loop) { IsBackground = true, Name = name };
            _thread.Start();
        }

        public bool IsOwnThread => Thread.CurrentThread == _thread;

        public void Post(Action action) => PostDelayed(action, 0);

        public void PostDelayed(Action action, long delayMs)
        {
            lock (_gate)
            {
                if (_quit) return;
                if (delayMs <= 0)
                    _queue.Enqueue(action);
                else
                {
                    var due = DateTime.UtcNow.AddMilliseconds(delayMs);
                    int i = _timers.FindIndex(t => t.Key > due);
                    _timers.Insert(i < 0 ? _timers.Count : i, new KeyValuePair<DateTime, Action>(due, action));
                }
                Monitor.PulseAll(_gate);
            }
        }

        public T Invoke<T>(Func<T> func)
        {
            if (IsOwnThread) return func();
            T result = default(T);
            ExceptionDispatchInfo error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { result = func(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                while (!done.Wait(100))
                    lock (_gate) if (_quit) throw new InvalidOperationException("The phone was reset.");
            }
            error?.Throw();
            return result;
        }

        /// <summary>Until no work is queued and no timer is due within 100 ms, twice in a row (at most 15 s).</summary>
        public void WaitIdle()
        {
            if (IsOwnThread) return;
            var end = DateTime.UtcNow.AddSeconds(15);
            for (int quiet = 0; quiet < 2 && DateTime.UtcNow < end; Thread.Sleep(15))
                lock (_gate)
                    quiet = !_running && _queue.Count == 0 && (_timers.Count == 0 || _timers[0].Key > DateTime.UtcNow.AddMilliseconds(100)) ? quiet + 1 : 0;
        }

        public void Quit()
        {
            lock (_gate) { _quit = true; Monitor.PulseAll(_gate); }
        }

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        public override void Send(SendOrPostCallback d, object state) => Invoke(() => { d(state); return 0; });

        public override SynchronizationContext CreateCopy() => this;

        void Loop()
        {
            SetSynchronizationContext(this);
            Current = this;
            while (true)
            {
                Action next;
                lock (_gate)
                {
                    _running = false;
                    while (true)
                    {
                        if (_quit) return;
                        if (_queue.Count > 0) { next = _queue.Dequeue(); break; }
                        var now = DateTime.UtcNow;
                        if (_timers.Count > 0 && _timers[0].Key <= now) { next = _timers[0].Value; _timers.RemoveAt(0); break; }
                        Monitor.Wait(_gate, _timers.Count > 0 ? _timers[0].Key - now : TimeSpan.FromMilliseconds(-1));
                    }
                    _running = true;
                }
                // An exception from a work item is recorded through Phone.Crash, and the loop goes
                // on. On Android, an uncaught exception on a looper thread ends the app's process.
                try { next(); }
                catch (Exception e) { Phone.Crash(e); }
                if (!_main) continue;
                try { AfterWork?.Invoke(); }
                catch (Exception e) { Phone.Crash(e); }
            }
        }
    }
}
