/*
 * Renders the custom entry frame as an outline-clipped card with a soft gray ambient shadow on
 * Android 9 and later, and sets its elevation to zero when a new element is attached.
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
    public class CustomEntryFrameRenderer : global::Xamarin.Forms.Platform.Android.AppCompat.FrameRenderer
    {
        public CustomEntryFrameRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Frame> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                // Clipping to the outline keeps child content inside the frame's rounded corners.
                ClipToOutline = true;

                // The outline shadow-color setters only exist from API 28 (P); a transparent spot
                // color leaves only the ambient shadow.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.P)
                {
                    SetOutlineAmbientShadowColor(Android.Graphics.Color.Gray);
                    SetOutlineSpotShadowColor(Android.Graphics.Color.Transparent);
                }

                UpdateElevation();
            }
        }

        private void UpdateElevation()
        {
            var frame = (CustomEntryFrame)Element;

            // The elevation is always 0 here, whatever values the CustomEntryFrame holds.
            ViewCompat.SetElevation(Control, 0);
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

        }
    }
}
