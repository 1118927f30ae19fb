// Stand-in for android.media's ImageReader and Image, android.graphics.ImageFormatType and java.nio.ByteBuffer (Mono.Android): the JPEG of a still capture, handed to the app through the reader's listener.
using System.Collections.Generic;
using Android.OS;
using Android.Views;

namespace Android.Graphics
{
    public enum ImageFormatType { Jpeg = 256 }
}

namespace Android.Media
{
    public class ImageReader : Java.Lang.Object
    {
        readonly Queue<Image> _images = new Queue<Image>();
        IOnImageAvailableListener _listener;
        Handler _handler;

        public interface IOnImageAvailableListener
        {
            void OnImageAvailable(ImageReader reader);
        }

        /// <summary>The surface a capture request targets to fill this reader.</summary>
        internal sealed class ReaderSurface : Surface
        {
            internal readonly ImageReader Reader;
            internal ReaderSurface(ImageReader reader) : base(null) { Reader = reader; }
        }

        ImageReader() { Surface = new ReaderSurface(this); }

        /// <summary>
        /// NewInstance ignores width, height, format and maxImages in this stub. On Android,
        /// acquiring more than maxImages open images throws IllegalStateException.
        /// </summary>
        public static ImageReader NewInstance(int width, int height, Android.Graphics.ImageFormatType format, int maxImages) => new ImageReader();

        public Surface Surface { get; }

        public void SetOnImageAvailableListener(IOnImageAvailableListener listener, Handler handler)
        {
            _listener = listener;
            _handler = handler ?? new Handler();
        }

        public Image AcquireNextImage()
        {
            lock (_images) return _images.Count > 0 ? _images.Dequeue() : null;
        }

        public void Close()
        {
            lock (_images) _images.Clear();
            _listener = null;
        }

        internal void Deliver(byte[] jpeg)
        {
            lock (_images) _images.Enqueue(new Image(jpeg));
            var listener = _listener;
            _handler?.Post(() => listener?.OnImageAvailable(this));
        }
    }

    public class Image : Java.Lang.Object
    {
        readonly Plane[] _planes;

        internal Image(byte[] jpeg) { _planes = new[] { new Plane(new Java.Nio.ByteBuffer(jpeg)) }; }

        /// <summary>A JPEG has one plane: its compressed bytes.</summary>
        public Plane[] GetPlanes() => _planes;

        /// <summary>
        /// Closing does nothing in this stub. On Android it returns the image's buffer to its
        /// reader.
        /// </summary>
        public void Close() { }

        public class Plane : Java.Lang.Object
        {
            internal Plane(Java.Nio.ByteBuffer buffer) { Buffer = buffer; }
            public Java.Nio.ByteBuffer Buffer { get; }
        }
    }
}

namespace Java.Nio
{
    public class ByteBuffer : Java.Lang.Object
    {
        readonly byte[] _bytes;
        int _position;

        internal ByteBuffer(byte[] bytes) { _bytes = bytes; }

        public int Remaining() => _bytes.Length - _position;

        /// <summary>Copies the next dst.Length bytes, as many as remain.</summary>
        public ByteBuffer Get(byte[] dst)
        {
            // Too few bytes throws InvalidOperationException here. Java throws
            // java.nio.BufferUnderflowException.
            if (dst.Length > Remaining()) throw new System.InvalidOperationException("BufferUnderflowException");
            System.Array.Copy(_bytes, _position, dst, 0, dst.Length);
            _position += dst.Length;
            return this;
        }
    }
}
