// Stand-in for SignaturePad.Forms.SignaturePadView: keeps the strokes the user's finger draws (Draw, Clear) and makes an image of them with ImageSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xamarin.Forms;
using Point = Xamarin.Forms.Point;
using Color = Xamarin.Forms.Color;

namespace SignaturePad.Forms
{
    public class SignaturePadView : ContentView
    {
        private const int ImagePadding = 10;

        private readonly List<Point[]> _strokes = new List<Point[]>();

        public static readonly BindableProperty StrokeCompletedCommandProperty =
            BindableProperty.Create(nameof(StrokeCompletedCommand), typeof(ICommand), typeof(SignaturePadView), null);

        public static readonly BindableProperty ClearedCommandProperty =
            BindableProperty.Create(nameof(ClearedCommand), typeof(ICommand), typeof(SignaturePadView), null);

        public static readonly BindableProperty CaptionTextProperty =
            BindableProperty.Create(nameof(CaptionText), typeof(string), typeof(SignaturePadView), null);

        public static readonly BindableProperty ClearTextProperty =
            BindableProperty.Create(nameof(ClearText), typeof(string), typeof(SignaturePadView), null);

        public ICommand StrokeCompletedCommand
        {
            get => (ICommand)GetValue(StrokeCompletedCommandProperty);
            set => SetValue(StrokeCompletedCommandProperty, value);
        }

        public ICommand ClearedCommand
        {
            get => (ICommand)GetValue(ClearedCommandProperty);
            set => SetValue(ClearedCommandProperty, value);
        }

        public string CaptionText
        {
            get => (string)GetValue(CaptionTextProperty);
            set => SetValue(CaptionTextProperty, value);
        }

        public string ClearText
        {
            get => (string)GetValue(ClearTextProperty);
            set => SetValue(ClearTextProperty, value);
        }

        /// <summary>
        /// These colors and the width are plain properties here, so XAML can set them but not bind
        /// them, unlike SignaturePad, whose are bindable.
        /// </summary>
        public Color CaptionTextColor { get; set; }

        public Color ClearTextColor { get; set; }

        public Color SignatureLineColor { get; set; }

        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }

        public IEnumerable<IEnumerable<Point>> Strokes => _strokes.ToList();

        public IEnumerable<Point> Points => _strokes.SelectMany(stroke => stroke).ToList();

        /// <summary>
        /// The user's finger draws one stroke through these points.
        /// </summary>
        public void Draw(params Point[] points)
        {
            _strokes.Add(points);
            StrokeCompletedCommand?.Execute(null);
        }

        /// <summary>
        /// The user presses the pad's clear text.
        /// </summary>
        public void Clear()
        {
            _strokes.Clear();
            ClearedCommand?.Execute(null);
        }

        /// <summary>
        /// The strokes drawn into an image of their bounds plus padding.
        /// </summary>
        public Task<Stream> GetImageStreamAsync(SignatureImageFormat format, ImageConstructionSettings settings)
        {
            // An empty pad makes Min throw InvalidOperationException here, where SignaturePad
            // gives a null stream instead.
            var points = Points.ToList();
            var left = points.Min(p => p.X) - ImagePadding;
            var top = points.Min(p => p.Y) - ImagePadding;
            var width = (int)Math.Ceiling(points.Max(p => p.X) - left) + ImagePadding + 1;
            var height = (int)Math.Ceiling(points.Max(p => p.Y) - top) + ImagePadding + 1;
            var stroke = ToPixel(settings.StrokeColor ?? StrokeColor);
            var radius = Math.Max(0.5, (settings.StrokeWidth ?? StrokeWidth) / 2);

            var stream = new MemoryStream();
            using (var image = new Image<Rgba32>(width, height, ToPixel(settings.BackgroundColor ?? BackgroundColor)))
            {
                foreach (var line in _strokes)
                {
                    for (int i = 0; i < line.Length; i++)
                    {
                        var from = line[Math.Max(i - 1, 0)];
                        var to = line[i];
                        // Stamps a dot every half pixel along the segment.
                        var steps = Math.Max(1, (int)(from.Distance(to) * 2));
                        for (int step = 0; step <= steps; step++)
                        {
                            var x = from.X + (to.X - from.X) * step / steps - left;
                            var y = from.Y + (to.Y - from.Y) * step / steps - top;
                            // Each stamp fills a square block of pixels around the point with no
                            // antialiasing, where the platform pads draw a smooth pen stroke.
                            for (var px = (int)(x - radius); px <= (int)(x + radius); px++)
                                for (var py = (int)(y - radius); py <= (int)(y + radius); py++)
                                    if (px >= 0 && py >= 0 && px < width && py < height)
                                        image[px, py] = stroke;
                        }
                    }
                }
                if (format == SignatureImageFormat.Jpeg)
                    image.SaveAsJpeg(stream);
                else
                    image.SaveAsPng(stream);
            }
            stream.Position = 0;
            return Task.FromResult<Stream>(stream);
        }

        private static Rgba32 ToPixel(Color color)
        {
            return new Rgba32((float)color.R, (float)color.G, (float)color.B, (float)color.A);
        }
    }

    public class ImageConstructionSettings
    {
        public Color? StrokeColor { get; set; }

        public Color? BackgroundColor { get; set; }

        public float? StrokeWidth { get; set; }
    }

    public enum SignatureImageFormat { Png, Jpeg }
}
