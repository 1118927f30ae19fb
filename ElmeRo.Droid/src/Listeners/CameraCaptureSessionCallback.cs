/*
 * Finishes preview setup once the capture session is configured. It stores the session on the
 * owner, sets autofocus to continuous-picture mode, builds the preview request and starts it
 * repeating. Results go to the owner's capture callback on its background handler.
 */
using System;
using Android.Hardware.Camera2;
using Android.Graphics;

namespace ElmeRo.Droid.Listeners
{
    public class CameraCaptureSessionCallback : CameraCaptureSession.StateCallback
    {
        private readonly CameraPageRenderer owner;

        public CameraCaptureSessionCallback(CameraPageRenderer owner)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            this.owner = owner;
        }

        public override void OnConfigureFailed(CameraCaptureSession session)
        {
        }

        public override void OnConfigured(CameraCaptureSession session)
        {
            // If the camera was closed before configuration finished, the session is not stored
            // and no preview starts.
            if (owner.mCameraDevice == null)
                return;

            owner.mCaptureSession = session;
            try
            {
                    owner.mPreviewRequestBuilder.Set(CaptureRequest.ControlAfMode, (int)ControlAFMode.ContinuousPicture);

                owner.mPreviewRequest = owner.mPreviewRequestBuilder.Build();
                owner.mCaptureSession.SetRepeatingRequest(owner.mPreviewRequest, owner.mCaptureCallback, owner.mBackgroundHandler);
            }
            catch (CameraAccessException e)
            {
                e.PrintStackTrace();
            }
        }
    }
}
