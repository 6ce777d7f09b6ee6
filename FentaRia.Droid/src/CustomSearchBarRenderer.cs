/*
 * Clears the background drawable of a layout nested inside the native Android search control when
 * a SearchBar is first rendered.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.Widget;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
namespace FentaRia.Droid
{
    [System.Obsolete]
    public class CustomSearchBarRenderer : SearchBarRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<SearchBar> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement == null)
            {
                // Walks a fixed path of the native view tree: first child, its third child, then
                // that child's second child; a differently shaped tree makes an as-cast null and
                // throws.
                var linearLayout1 = (Control.GetChildAt(0) as LinearLayout).GetChildAt(2) as LinearLayout;
                var linearLayout = linearLayout1.GetChildAt(1) as LinearLayout;
                linearLayout.Background = null;
            }
        }
    }
}
