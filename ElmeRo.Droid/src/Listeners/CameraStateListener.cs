/*
 * Reacts to the camera device opening, disconnecting or failing. Each callback first releases the
 * owner's open/close lock. It then either stores the device and starts the preview session, or
 * closes the device and clears the owner's reference.
 */
using System;
using Android.Hardware.Camera2;

namespace ElmeRo.Droid.Listeners
{
    public class CameraStateListener : CameraDevice.StateCallback
    {
        private readonly CameraPageRenderer owner;

        public CameraStateListener(CameraPageRenderer owner)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));

            this.owner = owner;
        }

        public override void OnOpened(CameraDevice cameraDevice)
        {
            owner.mCameraOpenCloseLock.Release();
            // The device is stored before CreateCameraPreviewSession runs, since the session
            // callback reads mCameraDevice and stops if it is null.
            owner.mCameraDevice = cameraDevice;
            owner.CreateCameraPreviewSession();
        }

        public override void OnDisconnected(CameraDevice cameraDevice)
        {
            owner.mCameraOpenCloseLock.Release();
            cameraDevice.Close();
            owner.mCameraDevice = null;
        }

        public override void OnError(CameraDevice cameraDevice, CameraError error)
        {
            owner.mCameraOpenCloseLock.Release();
            cameraDevice.Close();
            owner.mCameraDevice = null;
        }
    }
}
