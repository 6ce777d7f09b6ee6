using Android.Content;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Borderless entry renderer.
    /// </summary>
    public class BorderlessEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:FentaRia.Droid.CustomRenderer.BorderlessEntryRenderer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public BorderlessEntryRenderer(Context context) : base(context)
        {

        }

        /// <description>
        /// add or replace CustomEntry Renderer on Android
        /// </description>
        /// <param name="e"></param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {

            base.OnElementChanged(e);

            // Removing font padding lets text sit flush vertically in the borderless field.
            Control?.SetIncludeFontPadding(false);
            // The background is cleared only on the first attach. Reused renderers keep their
            // current background.
            if (e.OldElement == null)
            {
                Control.Background = null;
            }
        }
    }
}
