/*
 * Draws the custom button on Android with its own rounded, bordered background and a fixed shadow
 * depth. OnElementChanged turns off the default press animation, applies the element's Elevation
 * to both the renderer and the native button, and then calls Paint. OnElementPropertyChanged runs
 * Paint again when a border property changes and reapplies elevation when Elevation changes. Paint
 * builds a new GradientDrawable from the element's values each time it runs.
 */
using System;
using Android.Content;
using Android.Graphics;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Graphics.Drawables;
using Android.Content.Res;
using FentaRia.CustomControl;
using System.ComponentModel;
using Android.Animation;
using AndroidX.Core.View;

namespace FentaRia.Droid.CustomRenderer
{
    public class CustomButtonRenderer : ButtonRenderer
    {
        GradientDrawable _gradientBackground;

        [Obsolete]
        public CustomButtonRenderer() { }
        public override void Draw(Canvas canvas)
        {
            // The direct cast throws InvalidCastException if the element is a plain Button rather
            // than a CustomButton.
            var elevatedButton = (CustomControl.CustomButton)Element;
            Control.Elevation = elevatedButton.Elevation;
            base.Draw(canvas);
            

        }
        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            var elevatedButton = (CustomControl.CustomButton)Element;
            // Element is null while the renderer is being detached, so nothing is set up.
            if (elevatedButton == null)
            {
                return;
            }

            Control.Elevation = 5.0f;
            Control.TranslationZ = 0.0f;
     
            CustomControl.CustomButton nativeButton = (CustomControl.CustomButton)Element;

            // An empty StateListAnimator replaces the default one, which raises elevation and
            // translationZ while the button is pressed, so the shadow stays the same on each tap.
            Control.StateListAnimator = new StateListAnimator();
            ViewCompat.SetElevation(this, nativeButton.Elevation);
            ViewCompat.SetElevation(Control, nativeButton.Elevation);
            ViewCompat.SetTranslationZ(Control, 0.0f);

            Paint(elevatedButton);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only these three properties trigger a repaint; other changes leave the current
            // drawable in place.
            if (e.PropertyName == CustomControl.CustomButton.CustomBorderColorProperty.PropertyName
                || e.PropertyName == CustomControl.CustomButton.CustomBorderRadiusProperty.PropertyName
                || e.PropertyName == CustomControl.CustomButton.CustomBorderWidthProperty.PropertyName)
            {
                if (Element != null)
                {
                    Paint((CustomControl.CustomButton)Element);
                }
            }

            if (e.PropertyName == "Elevation")
            {

                CustomControl.CustomButton nativeButton = (CustomControl.CustomButton)Element;
                ViewCompat.SetElevation(this, nativeButton.Elevation);
                ViewCompat.SetElevation(Control, nativeButton.Elevation);
                ViewCompat.SetTranslationZ(Control, 0.0f);

                this.UpdateLayout();
            }
        }

        private void Paint(CustomControl.CustomButton view)
        {
            // The stroke width is cast to int without dp conversion, so 2.7 becomes a 2 px line,
            // while a corner radius of 8 dp at density 2.0 becomes 16 px.
            _gradientBackground = new GradientDrawable();
            _gradientBackground.SetShape(ShapeType.Rectangle);
            _gradientBackground.SetColor(view.CustomBackgroundColor.ToAndroid());

            // Thickness of the stroke line
            _gradientBackground.SetStroke((int)view.CustomBorderWidth, view.CustomBorderColor.ToAndroid());

            // Radius for the curves
            _gradientBackground.SetCornerRadius(DpToPixels(this.Context, Convert.ToSingle(view.CustomBorderRadius)));

            // This replaces the platform's default button drawable entirely.
            Control.SetBackground(_gradientBackground);
        }
        /// <summary>
        /// Dps to pixels.
        /// </summary>
        /// <returns>The to pixels.</returns>
        /// <param name="context">Context.</param>
        /// <param name="valueInDp">Value in dp.</param>
        public static float DpToPixels(Android.Content.Context context, float valueInDp)
        {
            // ApplyDimension with Dip multiplies by the screen density, so 10 dp at density 3.0
            // gives 30.0 px.
            var metrics = context.Resources.DisplayMetrics;
            return Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, valueInDp, metrics);
        }
    }

}
