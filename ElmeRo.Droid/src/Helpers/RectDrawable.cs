/*
 * Draws the outline of a fixed rectangle in yellow-green with a 5-pixel stroke and rounded joins.
 * Calls to set alpha or a color filter are ignored.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace ElmeRo.Droid.Helpers
{
    public class RectDrawable : ShapeDrawable
    {
        private Paint mPaint;
        private Android.Graphics.Rect _rect;


        public RectDrawable(Android.Graphics.Rect rect)
        {
            mPaint = new Paint();
            mPaint.AntiAlias = true;
            mPaint.Dither = true;
            mPaint.Color = Color.YellowGreen;
            mPaint.StrokeJoin = Paint.Join.Round;
            mPaint.SetStyle(Paint.Style.Stroke);
            mPaint.StrokeWidth = 5;
            _rect = rect;
        }

        public override void Draw(Canvas canvas)
        {
            // The integer Rect is converted to float coordinates because DrawRoundRect takes a
            // RectF. Corner radii of 1 keep the corners almost square.
            RectF square = new RectF(_rect);
            canvas.DrawRoundRect(square, 1, 1, mPaint);
        }

        public override void SetAlpha(int alpha)
        {
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
        }
    }
}
