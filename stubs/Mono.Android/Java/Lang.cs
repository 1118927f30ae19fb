// Stand-in for java.lang (Mono.Android's Java.Lang): Object, Integer, IRunnable and Exception.
using System;
using System.Collections;
using System.Linq;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        /// <summary>The .NET value this Java object carries (an array, a number), if any.</summary>
        internal object Wrapped;

        public Object() { }
        internal Object(object wrapped) { Wrapped = wrapped; }

        public T[] ToArray<T>() => ((IEnumerable)Wrapped).Cast<T>().ToArray();

        public static implicit operator Object(int value) => new Integer(value);

        public void Dispose() => Dispose(true);
        protected virtual void Dispose(bool disposing) { }
    }

    public sealed class Integer : Object
    {
        public Integer(int value) : base(value) { }
        public int IntValue() => (int)Wrapped;
        public override string ToString() => Wrapped.ToString();
    }

    public interface IRunnable : IDisposable
    {
        void Run();
    }

    public class Exception : System.Exception
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public void PrintStackTrace() => Console.Error.WriteLine(this);
    }
}
