// Stand-in for android.os (Mono.Android's Android.OS): Bundle, Build, loopers and handlers on stand-in looper threads (the main one is the phone's UI thread), HandlerThread and CountDownTimer.
using System;
using StandIn;

namespace Android.OS
{
    public sealed class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { NMr1 = 25, O = 26, R = 30 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => Phone.SdkInt;
        }
    }

    public sealed class Looper : Java.Lang.Object
    {
        internal readonly LoopThread Thread;
        internal Looper(LoopThread thread) { Thread = thread; }

        public static Looper MainLooper => new Looper(Phone.Looper);
        public static Looper MyLooper() => LoopThread.Current == null ? null : new Looper(LoopThread.Current);
    }

    public class Handler : Java.Lang.Object
    {
        readonly LoopThread _thread;

        public Handler() : this(Looper.MyLooper() ?? throw new InvalidOperationException("Can't create handler inside thread that has not called Looper.prepare()")) { }
        public Handler(Looper looper) { _thread = looper.Thread; }

        public bool Post(Action action) { _thread.Post(action); return true; }
        public bool Post(Java.Lang.IRunnable runnable) => Post(runnable.Run);
        public bool PostDelayed(Action action, long delayMillis) { _thread.PostDelayed(action, delayMillis); return true; }
    }

    public class HandlerThread : Java.Lang.Object
    {
        readonly string _name;
        LoopThread _thread;

        public HandlerThread(string name) { _name = name; }

        public void Start() => _thread = new LoopThread(_name, false);
        public Looper Looper => _thread == null ? null : new Looper(_thread);
        public bool QuitSafely() { _thread.Quit(); return true; }
        public void Join() { }
    }

    public abstract class CountDownTimer : Java.Lang.Object
    {
        readonly long _millisInFuture, _interval;
        readonly LoopThread _thread = LoopThread.Current ?? Phone.Looper;
        int _run;

        protected CountDownTimer(long millisInFuture, long countDownInterval)
        {
            _millisInFuture = millisInFuture;
            _interval = countDownInterval;
        }

        public abstract void OnTick(long millisUntilFinished);
        public abstract void OnFinish();

        public CountDownTimer Start()
        {
            int run = ++_run;
            var stopAt = DateTime.UtcNow.AddMilliseconds(_millisInFuture);
            Action step = null;
            step = () =>
            {
                if (run != _run) return;
                var left = (long)(stopAt - DateTime.UtcNow).TotalMilliseconds;
                if (left <= 0) { OnFinish(); return; }
                if (left < _interval) { _thread.PostDelayed(step, left); return; }
                OnTick(left);
                _thread.PostDelayed(step, _interval);
            };
            _thread.Post(step);
            return this;
        }

        public void Cancel() => ++_run;
    }
}
