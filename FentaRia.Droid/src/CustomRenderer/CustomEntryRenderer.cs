/*
 * Gives the custom entry an optional rounded, bordered background and fixed horizontal padding on
 * Android. Its settings are read once, when a new element is attached, and later property changes
 * are not reapplied.
 */
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Views;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom entry renderer.
    /// </summary>
    public class CustomEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Raises the element changed event.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            //Set back ground and layout.
            base.OnElementChanged(e);
            // A null NewElement means the renderer is being detached, so nothing is styled.
            if (e.NewElement != null)
            {
                var customView = (CustomEntry)this.Element;

                // Without curved corners the platform's default entry background is kept, and only
                // the padding changes.
                if (customView.IsCurvedCornersEnabled)
                {
                    GradientDrawable gd = new GradientDrawable();
                    gd.SetShape(ShapeType.Rectangle);
                    gd.SetColor(customView.BackgroundColor.ToAndroid());
                    // BorderWidth is passed as raw pixels, while the corner radius below is
                    // converted from dp.
                    gd.SetStroke(customView.BorderWidth, customView.BorderColor.ToAndroid());
                    gd.SetCornerRadius(DpToPixels(this.Context, Convert.ToSingle(customView.CornerRadius)));
                    Control.SetBackground(gd);
                }

                // The left and right padding are 12 dp each, and top and bottom keep their current
                // values. At density 3.0 this gives 36 px on each side.
                Control.SetPadding((int)DpToPixels(this.Context, Convert.ToSingle(12)), Control.PaddingTop, (int)DpToPixels(this.Context, Convert.ToSingle(12)), Control.PaddingBottom);
            }
        }

        /// <summary>
        /// Dps to pixels.
        /// </summary>
        /// <returns>The to pixels.</returns>
        /// <param name="context">Context.</param>
        /// <param name="valueInDp">Value in dp.</param>
        public static float DpToPixels(Android.Content.Context context, float valueInDp)
        {
            // Multiplies the dp value by the screen density, so 4 dp at density 2.0 gives 8.0 px.
            var metrics = context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, valueInDp, metrics);
        }


    }
}
