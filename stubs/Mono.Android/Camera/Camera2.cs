// Stand-in for android.hardware.camera2 (Mono.Android's Android.Hardware.Camera2): the stand-in phone's one camera (StandIn.Camera), opened, configured and capturing on the caller's handlers.
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Views;

namespace Android.Hardware.Camera2
{
    public enum CameraError { CameraInUse = 1, MaxCamerasInUse = 2, CameraDisabled = 3, CameraDevice = 4, CameraService = 5 }

    public enum CameraTemplate { Preview = 1, StillCapture = 2 }

    public enum ControlAFMode { ContinuousPicture = 4 }

    public class CameraAccessException : Java.Lang.Exception
    {
        public CameraAccessException(string message) : base(message) { }
    }

    public class CameraManager : Java.Lang.Object
    {
        internal CameraManager() { }

        public string[] GetCameraIdList() => new[] { StandIn.Camera.Id };

        /// <summary>
        /// The id is ignored. Android throws IllegalArgumentException for an id that names no
        /// camera.
        /// </summary>
        public CameraCharacteristics GetCameraCharacteristics(string cameraId) => new CameraCharacteristics();

        /// <summary>The device comes to the callback on the handler's thread, as the camera service answers.</summary>
        public void OpenCamera(string cameraId, CameraDevice.StateCallback callback, Handler handler)
        {
            // Any id opens the one camera, and only OnOpened is ever called. Android throws
            // IllegalArgumentException for an unknown id and can call OnError or OnDisconnected.
            var device = new CameraDevice();
            StandIn.Camera.Device = device;
            (handler ?? new Handler()).Post(() => callback.OnOpened(device));
        }
    }

    public sealed class CameraCharacteristics : Java.Lang.Object
    {
        public sealed class Key : Java.Lang.Object { internal Key() { } }

        public static Key SensorInfoActiveArraySize { get; } = new Key();
        /// <summary>The face detect modes the camera has: off (0) and simple (1, rectangles and scores).</summary>
        public static Key StatisticsInfoAvailableFaceDetectModes { get; } = new Key();

        internal CameraCharacteristics() { }

        public Java.Lang.Object Get(Key key)
        {
            var size = StandIn.Camera.ActiveArraySize;
            if (key == SensorInfoActiveArraySize) return new Rect(size.Left, size.Top, size.Right, size.Bottom);
            return key == StatisticsInfoAvailableFaceDetectModes ? new Java.Lang.Object(new[] { 0, 1 }) : null;
        }
    }

    public class CameraDevice : Java.Lang.Object
    {
        CameraCaptureSession _session;

        internal CameraDevice() { }

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnOpened(CameraDevice camera);
            public abstract void OnDisconnected(CameraDevice camera);
            public abstract void OnError(CameraDevice camera, CameraError error);
        }

        public CaptureRequest.Builder CreateCaptureRequest(CameraTemplate templateType) => new CaptureRequest.Builder();

        /// <summary>A new session replaces the one before it.</summary>
        public void CreateCaptureSession(IList<Surface> outputs, CameraCaptureSession.StateCallback callback, Handler handler)
        {
            // Outputs are not checked and OnConfigureFailed is never called, unlike Android, which
            // fails the session for outputs it cannot use.
            _session?.Close();
            var session = _session = new CameraCaptureSession();
            (handler ?? new Handler()).Post(() => callback.OnConfigured(session));
        }

        public void Close()
        {
            _session?.Close();
            if (StandIn.Camera.Device == this) StandIn.Camera.Device = null;
        }
    }

    public sealed class CaptureRequest : Java.Lang.Object
    {
        public sealed class Key : Java.Lang.Object { internal Key() { } }

        public static Key ControlAfMode { get; } = new Key();
        public static Key StatisticsFaceDetectMode { get; } = new Key();

        internal readonly Dictionary<Key, Java.Lang.Object> Values;
        internal readonly List<Surface> Targets;

        CaptureRequest(Dictionary<Key, Java.Lang.Object> values, List<Surface> targets) { Values = values; Targets = targets; }

        public sealed class Builder : Java.Lang.Object
        {
            readonly Dictionary<Key, Java.Lang.Object> _values = new Dictionary<Key, Java.Lang.Object>();
            readonly List<Surface> _targets = new List<Surface>();

            internal Builder() { }

            public void AddTarget(Surface outputTarget) => _targets.Add(outputTarget);
            public void Set(Key key, Java.Lang.Object value) => _values[key] = value;
            public CaptureRequest Build() => new CaptureRequest(new Dictionary<Key, Java.Lang.Object>(_values), _targets.ToList());
        }
    }

    public class CaptureResult : Java.Lang.Object
    {
        public sealed class Key : Java.Lang.Object { internal Key() { } }

        public static Key StatisticsFaceDetectMode { get; } = new Key();
        /// <summary>A Face[]: the faces in front of the lens, when face detection is on.</summary>
        public static Key StatisticsFaces { get; } = new Key();

        readonly Dictionary<Key, Java.Lang.Object> _values = new Dictionary<Key, Java.Lang.Object>();

        /// <summary>What the camera saw for this request: the scene's faces, in sensor coordinates.</summary>
        internal CaptureResult(CaptureRequest request)
        {
            request.Values.TryGetValue(CaptureRequest.StatisticsFaceDetectMode, out var mode);
            var faceDetectMode = (Java.Lang.Integer)mode ?? new Java.Lang.Integer(0);
            _values[StatisticsFaceDetectMode] = faceDetectMode;
            _values[StatisticsFaces] = new Java.Lang.Object(faceDetectMode.IntValue() == 0 ? new Params.Face[0]
                : StandIn.Camera.Faces.ToArray().Select(f => new Params.Face(new Rect(f.Bounds.Left, f.Bounds.Top, f.Bounds.Right, f.Bounds.Bottom), f.Score)).ToArray());
        }

        public Java.Lang.Object Get(Key key) => _values.TryGetValue(key, out var value) ? value : null;
    }

    public sealed class TotalCaptureResult : CaptureResult
    {
        internal TotalCaptureResult(CaptureRequest request) : base(request) { }
    }

    public class CameraCaptureSession : Java.Lang.Object
    {
        volatile CaptureRequest _repeating;

        internal CameraCaptureSession() { }

        public abstract class StateCallback : Java.Lang.Object
        {
            public abstract void OnConfigured(CameraCaptureSession session);
            public abstract void OnConfigureFailed(CameraCaptureSession session);
        }

        public abstract class CaptureCallback : Java.Lang.Object
        {
            public virtual void OnCaptureCompleted(CameraCaptureSession session, CaptureRequest request, TotalCaptureResult result) { }
            public virtual void OnCaptureProgressed(CameraCaptureSession session, CaptureRequest request, CaptureResult partialResult) { }
        }

        /// <summary>A frame every 100 ms until the request is stopped or replaced, or the session closes; each one's result goes to the callback on the handler's thread.</summary>
        public int SetRepeatingRequest(CaptureRequest request, CaptureCallback listener, Handler handler)
        {
            _repeating = request;
            handler = handler ?? new Handler();
            System.Action frame = null;
            frame = () =>
            {
                if (_repeating != request) return;
                listener?.OnCaptureCompleted(this, request, new TotalCaptureResult(request));
                handler.PostDelayed(frame, 100);
            };
            handler.Post(frame);
            // This is always 1, while Android returns a new sequence id for each request.
            return 1;
        }

        public void StopRepeating() => _repeating = null;

        /// <summary>One frame: the photo file's JPEG goes into the ImageReader of each target that is one, then the result to the callback.</summary>
        public int Capture(CaptureRequest request, CaptureCallback listener, Handler handler)
        {
            var jpeg = System.IO.File.ReadAllBytes(StandIn.Camera.PhotoFile ?? throw new CameraAccessException("StandIn.Camera.PhotoFile is not set: the camera has nothing to photograph."));
            foreach (var target in request.Targets.OfType<ImageReader.ReaderSurface>())
                target.Reader.Deliver(jpeg);
            (handler ?? new Handler()).Post(() => listener?.OnCaptureCompleted(this, request, new TotalCaptureResult(request)));
            return 1;
        }

        public void Close() => _repeating = null;
    }
}

namespace Android.Hardware.Camera2.Params
{
    public sealed class Face : Java.Lang.Object
    {
        internal Face(Android.Graphics.Rect bounds, int score) { Bounds = bounds; Score = score; }

        public Android.Graphics.Rect Bounds { get; }
        /// <summary>The confidence that this is a face, 1 to 100.</summary>
        public int Score { get; }
    }
}
