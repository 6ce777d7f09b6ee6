using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// List cell whose platform renderer removes the selection highlight.
    /// </summary>
    public class NativeViewCell : ViewCell
    {
    }
}
