/*
 * Dot indicator view that uses itself as its binding context. This lets its XAML read Index and
 * ThumbBorder, and ThumbBorder raises its own change notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ElmeRo.Annotations;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RotatorDotsView : ContentView, INotifyPropertyChanged
    {
        /// <summary>
        /// Index raises no change notification, so a binding sees only the value present when it
        /// reads.
        /// </summary>
        public int Index { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private Color thumbBorder = Color.FromHex("cccccc");

        public Color ThumbBorder
        {
            get => thumbBorder;
            set
            {
                thumbBorder = value;
                // Raises a notification on every set, even if the color is unchanged.
                OnPropertyChanged(nameof(ThumbBorder));
            }
        }

        public RotatorDotsView()
        {
            InitializeComponent();
           // Must follow InitializeComponent so the created XAML elements resolve their bindings
           // against this view.
           BindingContext = this;
        }
    }
}
