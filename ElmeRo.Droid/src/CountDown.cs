using System;
using Android.OS;

namespace ElmeRo.Droid
{
    /// <summary>
    /// The camera page's count-down: it runs while one face of the right size stays in view and
    /// takes the photo when it ends. Its ticks and its end come on the thread that created it.
    /// </summary>
    public class CountDown : CountDownTimer
    {
        private readonly CameraPageRenderer owner;
        private bool running;

        public CountDown(CameraPageRenderer owner, long millisInFuture, long countDownInterval)
            : base(millisInFuture, countDownInterval)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Starts from the full time, unless it is already counting down.
        /// </summary>
        public void StartTimer()
        {
            if (running)
            {
                return;
            }
            running = true;
            Start();
        }

        /// <summary>
        /// Stops the ticks; ResetTimer lets the next StartTimer begin again.
        /// </summary>
        public void StopTimer()
        {
            Cancel();
        }

        public void ResetTimer()
        {
            running = false;
        }

        public override void OnTick(long millisUntilFinished)
        {
            owner.ShowCountDown((int)Math.Ceiling(millisUntilFinished / 1000.0));
        }

        public override void OnFinish()
        {
            running = false;
            owner.TakePhoto();
        }
    }
}
