// Stand-in for java.io (Mono.Android's Java.IO): File and FileOutputStream over the host's file system, whose failures throw IOException.
using System;
using System.IO;

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }
        public File(File dir, string name) : this(System.IO.Path.Combine(dir.AbsolutePath, name)) { }

        public string AbsolutePath { get; }
        public bool Exists() => System.IO.File.Exists(AbsolutePath) || Directory.Exists(AbsolutePath);
        /// <summary>
        /// ToString gives the absolute path here. Java's File.toString gives the path as passed in.
        /// </summary>
        public override string ToString() => AbsolutePath;
    }

    public class FileOutputStream : Java.Lang.Object
    {
        readonly FileStream _stream;

        public FileOutputStream(File file)
        {
            try { _stream = new FileStream(file.AbsolutePath, FileMode.Create, FileAccess.Write); }
            catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException) { throw new IOException(e.Message); }
        }

        public void Write(byte[] buffer)
        {
            try { _stream.Write(buffer, 0, buffer.Length); }
            catch (System.IO.IOException e) { throw new IOException(e.Message); }
        }

        protected override void Dispose(bool disposing) => _stream.Dispose();
    }

    public class IOException : Java.Lang.Exception
    {
        public IOException(string message) : base(message) { }
    }
}
