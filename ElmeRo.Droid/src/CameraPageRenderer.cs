using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Hardware.Camera2;
using Android.Media;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using Java.Util.Concurrent;
using SixLabors.ImageSharp.Processing;
using ElmeRo.Droid.Helpers;
using ElmeRo.Droid.Listeners;
using ElmeRo.Services.General;
using ElmeRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Rect = Android.Graphics.Rect;

[assembly: ExportRenderer(typeof(ElmeRo.Views.CameraView), typeof(ElmeRo.Droid.CameraPageRenderer))]
namespace ElmeRo.Droid
{
    /// <summary>
    /// Draws the camera page: the Camera2 preview with face detection, the outline of the one face
    /// found, the hints, and a count-down after which the photo is taken and handed to the view model.
    /// </summary>
    public class CameraPageRenderer : PageRenderer, TextureView.ISurfaceTextureListener
    {
        // The face counts when its width is between these parts of the sensor's width.
        private const double MinFaceWidth = 0.2;
        private const double MaxFaceWidth = 0.7;
        private const int CountDownSeconds = 3;
        private const int ThumbnailWidth = 240;

        #region Fields
        public bool capturingPhoto;
        // The capture listener leaves the screen alone in manual mode; this page never enters it.
        public bool ManualMode;
        public bool BackGrounded;

        public TextView centerFaceText;
        public TextView facesizeError;
        public Android.Widget.ProgressBar progger;
        public CountDown countDownTimer;

        public CameraDevice mCameraDevice;
        public CameraCaptureSession mCaptureSession;
        public CaptureRequest.Builder mPreviewRequestBuilder;
        public CaptureRequest mPreviewRequest;
        public CameraCaptureSession.CaptureCallback mCaptureCallback;
        public Handler mBackgroundHandler;
        // Taken while the camera opens or closes, so the app does not exit before it is closed.
        public Semaphore mCameraOpenCloseLock = new Semaphore(1);

        private Android.Views.View view;
        private TextureView mTextureView;
        private ImageView faceOverlay;
        private TextView countDownText;
        private Android.Widget.Button cancelButton;
        private HandlerThread mBackgroundThread;
        private ImageReader mImageReader;
        private CameraStateListener mStateCallback;
        private Java.IO.File mFile;
        private Rect mSensorArraySize;
        private int mFaceDetectMode;
        #endregion

        public CameraPageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement != null || Element == null)
            {
                return;
            }

            view = LayoutInflater.From(Context).Inflate(Resource.Layout.camera_layout, this, false);
            mTextureView = view.FindViewById<TextureView>(Resource.Id.cameraPreview);
            faceOverlay = view.FindViewById<ImageView>(Resource.Id.faceOverlay);
            centerFaceText = view.FindViewById<TextView>(Resource.Id.centerFaceText);
            facesizeError = view.FindViewById<TextView>(Resource.Id.facesizeError);
            countDownText = view.FindViewById<TextView>(Resource.Id.countDownText);
            progger = view.FindViewById<Android.Widget.ProgressBar>(Resource.Id.progger);
            cancelButton = view.FindViewById<Android.Widget.Button>(Resource.Id.cancelButton);
            AddView(view);

            cancelButton.Click += (sender, args) => ((CameraViewModel)Element.BindingContext).CancelCapture();
            mCaptureCallback = new CameraCaptureListener(this);
            mStateCallback = new CameraStateListener(this);
            mFile = new Java.IO.File(Context.CacheDir, "photo.jpg");
            // Created here, on the main thread, so its ticks and its end come on the main thread.
            countDownTimer = new CountDown(this, CountDownSeconds * 1000, 1000);

            SetTexts();
            MessagingCenter.Subscribe<AboutViewModel>(this, "ResetCameraText", (sender) => SetTexts());
            Element.Appearing += OnAppearing;
            Element.Disappearing += OnDisappearing;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            var msw = MeasureSpec.MakeMeasureSpec(r - l, MeasureSpecMode.Exactly);
            var msh = MeasureSpec.MakeMeasureSpec(b - t, MeasureSpecMode.Exactly);
            view.Measure(msw, msh);
            view.Layout(0, 0, r - l, b - t);
        }

        void SetTexts()
        {
            centerFaceText.Text = LanguageService.TranslateText("CenterFace");
            cancelButton.Text = LanguageService.TranslateText("Cancel");
        }

        #region Page events
        /// <summary>
        /// The page shows again (first time, or back from photo validation to retake): a fresh start.
        /// </summary>
        void OnAppearing(object sender, EventArgs e)
        {
            BackGrounded = false;
            capturingPhoto = false;
            centerFaceText.Visibility = ViewStates.Visible;
            facesizeError.Visibility = ViewStates.Gone;
            progger.Visibility = ViewStates.Gone;
            resettimer();
            // Without its surface yet, the preview opens the camera when the surface comes.
            if (mTextureView.IsAvailable)
            {
                OpenCamera();
            }
            else
            {
                mTextureView.SurfaceTextureListener = this;
            }
        }

        void OnDisappearing(object sender, EventArgs e)
        {
            BackGrounded = true;
            countDownTimer.StopTimer();
            countDownTimer.ResetTimer();
            CloseCamera();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                Element.Appearing -= OnAppearing;
                Element.Disappearing -= OnDisappearing;
                MessagingCenter.Unsubscribe<AboutViewModel>(this, "ResetCameraText");
                BackGrounded = true;
                countDownTimer.StopTimer();
                CloseCamera();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region TextureView.ISurfaceTextureListener
        public void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height)
        {
            OpenCamera();
        }

        public bool OnSurfaceTextureDestroyed(SurfaceTexture surface)
        {
            return true;
        }

        public void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height)
        {
        }

        public void OnSurfaceTextureUpdated(SurfaceTexture surface)
        {
        }
        #endregion

        #region Camera
        /// <summary>
        /// Opens the first camera, once the page shows and the preview has its surface.
        /// </summary>
        void OpenCamera()
        {
            if (BackGrounded)
            {
                return;
            }

            if (ContextCompat.CheckSelfPermission(Context, Android.Manifest.Permission.Camera) != (int)Permission.Granted)
            {
                MessagingCenter.Send(this, "RequestCameraPersmission");
                return;
            }

            StartBackgroundThread();
            var manager = (CameraManager)Context.GetSystemService(Context.CameraService);
            try
            {
                if (!mCameraOpenCloseLock.TryAcquire(2500, TimeUnit.Milliseconds))
                {
                    throw new Java.Lang.Exception("Time out waiting to lock camera opening.");
                }

                string cameraId = manager.GetCameraIdList()[0];
                CameraCharacteristics characteristics = manager.GetCameraCharacteristics(cameraId);
                // Face bounds come in the coordinates of the sensor's active array.
                mSensorArraySize = (Rect)characteristics.Get(CameraCharacteristics.SensorInfoActiveArraySize);
                // The fullest face detection the camera has.
                mFaceDetectMode = characteristics.Get(CameraCharacteristics.StatisticsInfoAvailableFaceDetectModes).ToArray<int>().Max();

                mImageReader = ImageReader.NewInstance(mSensorArraySize.Width(), mSensorArraySize.Height(), ImageFormatType.Jpeg, 1);
                mImageReader.SetOnImageAvailableListener(new ImageAvailableListener(this, mFile), mBackgroundHandler);

                manager.OpenCamera(cameraId, mStateCallback, mBackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                e.PrintStackTrace();
            }
        }

        void CloseCamera()
        {
            try
            {
                mCameraOpenCloseLock.Acquire();
                if (mCaptureSession != null)
                {
                    mCaptureSession.Close();
                    mCaptureSession = null;
                }
                if (mCameraDevice != null)
                {
                    mCameraDevice.Close();
                    mCameraDevice = null;
                }
                if (mImageReader != null)
                {
                    mImageReader.Close();
                    mImageReader = null;
                }
            }
            finally
            {
                mCameraOpenCloseLock.Release();
            }
            StopBackgroundThread();
        }

        void StartBackgroundThread()
        {
            mBackgroundThread = new HandlerThread("CameraBackground");
            mBackgroundThread.Start();
            mBackgroundHandler = new Handler(mBackgroundThread.Looper);
        }

        void StopBackgroundThread()
        {
            if (mBackgroundThread == null)
            {
                return;
            }
            mBackgroundThread.QuitSafely();
            mBackgroundThread.Join();
            mBackgroundThread = null;
            mBackgroundHandler = null;
        }

        /// <summary>
        /// Called by the state listener once the camera is open: the preview and the still-photo
        /// reader share one session; the preview request asks for face detection.
        /// </summary>
        public void CreateCameraPreviewSession()
        {
            try
            {
                Surface surface = new Surface(mTextureView.SurfaceTexture);
                mPreviewRequestBuilder = mCameraDevice.CreateCaptureRequest(CameraTemplate.Preview);
                mPreviewRequestBuilder.AddTarget(surface);
                mPreviewRequestBuilder.Set(CaptureRequest.StatisticsFaceDetectMode, mFaceDetectMode);

                mCameraDevice.CreateCaptureSession(new[] { surface, mImageReader.Surface }.ToList(),
                    new CameraCaptureSessionCallback(this), mBackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// At the end of the count-down: the preview stops and one still photo goes to the image
        /// reader, whose listener saves it to the file.
        /// </summary>
        public void TakePhoto()
        {
            if (capturingPhoto || BackGrounded || mCaptureSession == null)
            {
                return;
            }
            capturingPhoto = true;
            try
            {
                CaptureRequest.Builder captureBuilder = mCameraDevice.CreateCaptureRequest(CameraTemplate.StillCapture);
                captureBuilder.AddTarget(mImageReader.Surface);
                captureBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);

                mCaptureSession.StopRepeating();
                mCaptureSession.Capture(captureBuilder.Build(), new StillCaptureCallback(this), mBackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                e.PrintStackTrace();
            }
        }

        /// <summary>
        /// The saver was posted to the background handler before this runs, so the file is written:
        /// the photo and a thumbnail go to the view model on the main thread.
        /// </summary>
        void SendPhoto()
        {
            byte[] photo = System.IO.File.ReadAllBytes(mFile.AbsolutePath);
            byte[] thumbnail;
            using (var image = SixLabors.ImageSharp.Image.Load(photo))
            using (var output = new MemoryStream())
            {
                // A height of 0 keeps the photo's proportions.
                image.Mutate(x => x.Resize(ThumbnailWidth, 0));
                SixLabors.ImageSharp.ImageExtensions.SaveAsJpeg(image, output);
                thumbnail = output.ToArray();
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                if (Element == null)
                {
                    return;
                }
                ((CameraViewModel)Element.BindingContext).SelectPhoto(ImageSource.FromStream(() => new MemoryStream(photo)),
                                                                      ImageSource.FromStream(() => new MemoryStream(thumbnail)));
            });
        }

        private class StillCaptureCallback : CameraCaptureSession.CaptureCallback
        {
            private readonly CameraPageRenderer owner;

            public StillCaptureCallback(CameraPageRenderer owner)
            {
                this.owner = owner;
            }

            public override void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result)
            {
                // Posted behind the image saver on the same handler.
                owner.mBackgroundHandler?.Post(owner.SendPhoto);
            }
        }
        #endregion

        #region Face
        /// <summary>
        /// Draws the one face found and decides on its size: too small or too large shows the size
        /// error and restarts the count-down; the right size shows the progress and counts down.
        /// </summary>
        public void LoadRect(Rect rect)
        {
            // The face is drawn on the preview scaled from sensor to view coordinates.
            float scaleX = (float)faceOverlay.Width / mSensorArraySize.Width();
            float scaleY = (float)faceOverlay.Height / mSensorArraySize.Height();
            faceOverlay.SetImageDrawable(new RectDrawable(new Rect((int)(rect.Left * scaleX), (int)(rect.Top * scaleY),
                                                                   (int)(rect.Right * scaleX), (int)(rect.Bottom * scaleY))));

            double faceWidth = (double)rect.Width() / mSensorArraySize.Width();
            centerFaceText.Visibility = ViewStates.Gone;
            if (faceWidth < MinFaceWidth || faceWidth > MaxFaceWidth)
            {
                facesizeError.Text = LanguageService.TranslateText(faceWidth < MinFaceWidth ? "FaceTooSmall" : "FaceTooLarge");
                facesizeError.Visibility = ViewStates.Visible;
                progger.Visibility = ViewStates.Gone;
                countDownTimer.StopTimer();
                countDownTimer.ResetTimer();
                countDownText.Visibility = ViewStates.Gone;
                return;
            }

            facesizeError.Visibility = ViewStates.Gone;
            progger.Visibility = ViewStates.Visible;
            countDownTimer.StartTimer();
        }

        /// <summary>
        /// Takes the count-down off the screen, with the outline of a face that no longer counts.
        /// </summary>
        public void resettimer()
        {
            countDownText.Visibility = ViewStates.Gone;
            faceOverlay.SetImageDrawable(null);
        }

        /// <summary>
        /// Shows the seconds left, on each tick of the count-down.
        /// </summary>
        public void ShowCountDown(int secondsLeft)
        {
            countDownText.Text = secondsLeft.ToString();
            countDownText.Visibility = ViewStates.Visible;
        }
        #endregion
    }
}
