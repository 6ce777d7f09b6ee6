/*
 * Renders the custom frame as an outline-clipped card with a black ambient shadow. The elevation
 * is chosen by Android version when a new element is attached: a large value on API 28 and later,
 * where the shadow color can be set, and a smaller one on older versions.
 */
using System.ComponentModel;
using Android.Content;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using AndroidX.Core.View;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using FentaRia.UtilityClasses;
using Android.Graphics;
using Android.OS;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    ///     Material Frame Renderer
    /// </summary>
    class MaterialFrameRenderer : global::Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public MaterialFrameRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Clipping to the outline keeps children inside the rounded corners.
                ClipToOutline = true;

                // These setters need API 28; a transparent spot color leaves only the black
                // ambient shadow.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    SetOutlineAmbientShadowColor(Android.Graphics.Color.Black);
                    SetOutlineSpotShadowColor(Android.Graphics.Color.Transparent);
                }

                UpdateElevation();
            }
        }

        private void UpdateElevation()
        {
            var frame = (CustomControl.CustomFrame)Element;
            // The value 28 is the same API level as BuildVersionCodes.P used above.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 28)
            {
                // On newer versions an elevation of 100 spreads the black ambient shadow further;
                // older versions use 10 with the default shadow color.
                ViewCompat.SetElevation(Control, 100);
            }
            else
            {
                ViewCompat.SetElevation(Control, 10);
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            

        }
    }
}
