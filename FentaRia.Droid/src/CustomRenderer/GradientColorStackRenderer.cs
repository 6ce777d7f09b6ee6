using System;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using LG = Android.Graphics.LinearGradient;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Gradient color stack renderer.
    /// </summary>
    public class GradientColorStackRenderer : VisualElementRenderer<StackLayout>
    {
        /// <summary>
        /// Gets or sets the start color.
        /// </summary>
        /// <value>The start color.</value>
        Color StartColor { get; set; }

        /// <summary>
        /// Gets or sets the end color.
        /// </summary>
        /// <value>The end color.</value>
        Color EndColor { get; set; }

        /// <summary>
        /// Dispatchs the draw.
        /// </summary>
        /// <param name="canvas">Canvas.</param>
        protected override void DispatchDraw(Android.Graphics.Canvas canvas)
        {
            // Horizontal gradient from the left edge to the full width. Mirror tiling repeats it
            // reflected past the ends.
            LG green_lg = new LG(0, 0, Width, 0, StartColor.ToAndroid(), EndColor.ToAndroid(), Android.Graphics.Shader.TileMode.Mirror);
            Android.Graphics.Paint p = new Android.Graphics.Paint
            {
                Dither = true,
            };
            p.SetShader(green_lg);
            // The gradient is painted before the base dispatch so the child views draw on top of
            // it.
            canvas.DrawPaint(p);
            base.DispatchDraw(canvas);
        }

        /// <summary>
        /// Raises the element changed event.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<StackLayout> e)
        {
            base.OnElementChanged(e);

            // Colours are read only on the first attach. Later changes to StartColor or EndColor
            // are not picked up.
            if (e.OldElement != null || Element == null)
                return;

            try
            {
                // If the element is not a GradientColorStack, `as` yields null, and the next line
                // throws and is only logged.
                var customView = e.NewElement as GradientColorStack;

                StartColor = customView.StartColor;
                EndColor = customView.EndColor;

            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine("Error Gradient Color Layout: " + ex);
            }
        }
    }
}
