// Stand-in for android.view (Mono.Android's Android.Views): a tree of views with ids, visibility, measure and layout; the activity's window; the layout inflater reading the app's own layout files; TextureView and Surface.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using StandIn;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public enum ImportantForAutofill { Auto = 0, Yes = 1, No = 2, YesExcludeDescendants = 4, NoExcludeDescendants = 8 }

    [Flags]
    public enum WindowManagerFlags { Secure = 8192 }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 1073741824, AtMost = -2147483648 }

    public class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        ImportantForAutofill _importantForAutofill;
        /// <summary>Android has the method behind it from API 26 on; below, a call to it fails as a missing method does.</summary>
        public ImportantForAutofill ImportantForAutofill
        {
            get => _importantForAutofill;
            set => _importantForAutofill = Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O ? value
                : throw new Java.Lang.Exception("java.lang.NoSuchMethodError: no method setImportantForAutofill on API " + (int)Android.OS.Build.VERSION.SdkInt);
        }
        public ViewGroup Parent { get; internal set; }
        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }

        public static class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>
        /// The size is taken whatever the spec's mode. Android's default gives an Unspecified spec
        /// the view's suggested minimum instead.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
            => SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l; Top = t; Right = r; Bottom = b;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom) { }

        public View FindViewById(int id) => Find(id);
        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        readonly List<View> _children = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public int ChildCount => _children.Count;
        public View GetChildAt(int index) => _children[index];

        public virtual void AddView(View child)
        {
            // A child that already has a parent is moved here. Android throws
            // IllegalStateException unless it was first removed from its parent.
            child.Parent?.RemoveView(child);
            _children.Add(child);
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            if (_children.Remove(view)) view.Parent = null;
        }

        /// <summary>Each child takes the whole group, as in a FrameLayout.</summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            foreach (var child in _children.ToList())
            {
                child.Measure(MeasureSpec.MakeMeasureSpec(right - left, MeasureSpecMode.Exactly), MeasureSpec.MakeMeasureSpec(bottom - top, MeasureSpecMode.Exactly));
                child.Layout(0, 0, right - left, bottom - top);
            }
        }

        internal override View Find(int id) => base.Find(id) ?? _children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class Window : Java.Lang.Object
    {
        WindowManagerFlags _flags;

        internal Window(Context context)
        {
            DecorView = new Android.Widget.FrameLayout(context);
            ((ViewGroup)DecorView).AddView(new Android.Widget.FrameLayout(context) { Id = Android.Resource.Id.Content });
        }

        public View DecorView { get; }

        /// <summary>
        /// The flags are only stored. On Android, the Secure flag keeps the window out of
        /// screenshots and non-secure displays.
        /// </summary>
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => _flags = (_flags & ~mask) | (flags & mask);
    }

    public class InflateException : Exception
    {
        public InflateException(string message, Exception inner = null) : base(message, inner) { }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context _context;

        internal LayoutInflater(Context context) { _context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = AppResources.Inflate(_context, resource);
            if (root != null && attachToRoot) { root.AddView(view); return root; }
            return view;
        }
    }

    public class Surface : Java.Lang.Object
    {
        public Surface(SurfaceTexture surfaceTexture) { SurfaceTexture = surfaceTexture; }

        internal SurfaceTexture SurfaceTexture { get; }
    }

    public class TextureView : View
    {
        public TextureView(Context context) : base(context) { }

        public interface ISurfaceTextureListener
        {
            void OnSurfaceTextureAvailable(SurfaceTexture surface, int width, int height);
            bool OnSurfaceTextureDestroyed(SurfaceTexture surface);
            void OnSurfaceTextureSizeChanged(SurfaceTexture surface, int width, int height);
            void OnSurfaceTextureUpdated(SurfaceTexture surface);
        }

        public ISurfaceTextureListener SurfaceTextureListener { get; set; }
        public SurfaceTexture SurfaceTexture { get; private set; }
        public bool IsAvailable => SurfaceTexture != null;

        /// <summary>The surface comes with the first layout that gives the view a size, and the listener hears of it on the next frame.</summary>
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            if (SurfaceTexture != null || Width <= 0 || Height <= 0) return;
            SurfaceTexture = new SurfaceTexture();
            StandIn.Phone.RunOnMain(() => SurfaceTextureListener?.OnSurfaceTextureAvailable(SurfaceTexture, Width, Height));
        }
    }
}

namespace Android.Views.Autofill
{
    /// <summary>Only so that the head's `using Autofill = Android.Views.Autofill;` names a namespace.</summary>
    public sealed class AutofillManager { }
}
