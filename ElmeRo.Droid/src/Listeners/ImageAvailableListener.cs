/*
 * Saves each image an ImageReader produces to a single file given at construction. When an image
 * is available it is acquired and wrapped in an ImageSaver, which is posted to the owner's
 * background handler. The saver copies the first plane's bytes and writes them to the file,
 * replacing its contents each time.
 */
using System;
using Android.Media;
using Android.Runtime;
using Java.IO;

namespace ElmeRo.Droid.Listeners
{
    public class ImageAvailableListener : Java.Lang.Object, ImageReader.IOnImageAvailableListener
    {
        private Java.IO.File file;
        private readonly CameraPageRenderer owner;

        public ImageAvailableListener(CameraPageRenderer owner, Java.IO.File file)
        {
            if (owner == null)
                throw new ArgumentNullException(nameof(owner));
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            this.owner = owner;
            this.file = file;
        }

        public void OnImageAvailable(ImageReader reader)
        {
            // The image is acquired here but closed only when the posted ImageSaver finishes, so
            // it stays held while it waits in the handler's queue.
            owner.mBackgroundHandler.Post(new ImageSaver(reader.AcquireNextImage(), file));
        }

        private class ImageSaver : Java.Lang.Object, Java.Lang.IRunnable
        {
            private Image mImage;
            private readonly Java.IO.File mFile;

            public ImageSaver(Image image, Java.IO.File file)
            {
                if (image == null)
                    throw new ArgumentNullException(nameof(image));
                if (file == null)
                    throw new ArgumentNullException(nameof(file));

                mImage = image;
                mFile = file;
            }

            public void Run()
            {
                // Only plane 0 is read; it holds the whole encoded image when the reader's format
                // has a single plane, such as JPEG. The buffer's remaining bytes are copied into a
                // managed array before the file is opened.
                Java.Nio.ByteBuffer buffer = mImage.GetPlanes()[0].Buffer;
                byte[] bytes = new byte[buffer.Remaining()];
                buffer.Get(bytes);


                try
                {
                    using (var output = new FileOutputStream(mFile))
                    {
                        output.Write(bytes);
                    }
                }
                catch (Java.IO.IOException e)
                {
                    e.PrintStackTrace();
                }
                finally
                {
                    // The image is closed even when the file cannot be opened or written, so the
                    // reader can hand out further images.
                    mImage.Close();
                }
            }
        }
    }
}
