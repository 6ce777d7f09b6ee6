/*
 * Shows an image clipped to a circle by wrapping each child draw in a circular clip path. On
 * versions before API 18 it switches the view to software rendering, because hardware-accelerated
 * canvases there do not support clipPath.
 */
using Android.Content;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Graphics;
using System;
using Android.Views;
using Android.Widget;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom profile image renderer.
    /// </summary>
    class NativeProfileImageRenderer : ImageRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:FentaRia.Droid.CustomRenderer.NativeProfileImageRenderer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public NativeProfileImageRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Image> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                // JellyBeanMr2 is API 18. This runs only on first attachment, when OldElement is
                // null.
                if (Android.OS.Build.VERSION.SdkInt < Android.OS.BuildVersionCodes.JellyBeanMr2)
                {
                    SetLayerType(Android.Views.LayerType.Software, null);
                }
            }
        }

        protected override bool DrawChild(Canvas canvas, Android.Views.View child, long drawingTime)
        {
            try
            {
                // The radius uses integer division. For a 300 x 240 view, 240 / 3 = 80, plus the
                // 10 border gives 90, so the circle at (150, 120) is 180 px across.
                var radius = Math.Min(this.Width, this.Height) / 3;
                var border = 10;

                radius = radius + border;

                var path = new Path();
                path.AddCircle(this.Width / 2, this.Height / 2, radius, Path.Direction.Ccw);
                // Save and Restore limit the clip to this child's draw, so later drawing is not
                // clipped.
                canvas.Save();
                canvas.ClipPath(path);
                var result = base.DrawChild(canvas, child, drawingTime);
                canvas.Restore();

                return result;
            }
            catch (Exception e)
            {

            }
            // If anything above throws, the child is drawn again without a clip.
            return base.DrawChild(canvas, child, drawingTime);
        }


    }
}
