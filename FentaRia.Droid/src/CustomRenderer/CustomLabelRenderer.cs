/*
 * Renders ExtendedLabel as a normal label but with the TextView's font padding turned off, so the
 * text box is sized to the font's ascent and descent without Android's extra top and bottom space.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Content;



[assembly: ExportRenderer(typeof(FentaRia.CustomControl.ExtendedLabel), typeof(FentaRia.Droid.CustomRenderer.CustomLabelRenderer))]
namespace FentaRia.Droid.CustomRenderer
{
    public class CustomLabelRenderer : LabelRenderer
    {
        public CustomLabelRenderer(Context context) : base(context)
        { }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);
            if (Control != null)
                Control.SetIncludeFontPadding(false);
        }
    }
}
