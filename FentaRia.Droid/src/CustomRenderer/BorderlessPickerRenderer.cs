/*
 * Renders BorderlessPicker with its native view stripped of background, margins and padding, in
 * the same way as BorderlessDatePickerRenderer; the styling runs once, when the first element
 * attaches.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;
using FentaRia.CustomControl;



[assembly: ExportRenderer(typeof(BorderlessPicker), typeof(FentaRia.Droid.CustomRenderer.BorderlessPickerRenderer))]
namespace FentaRia.Droid.CustomRenderer
{
    public class BorderlessPickerRenderer : PickerRenderer
    {
        public BorderlessPickerRenderer(Context context) : base(context)
        {

        }


        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Picker> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement is null)
            {
                Control.Background = null;

                // Copying the current layout parameters keeps width and height; the zero-margin
                // copy goes to both the renderer and Control, and padding is zeroed on both.
                var layoutParams = new Android.Views.ViewGroup.MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;

                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);
            }
        }
    }
}
