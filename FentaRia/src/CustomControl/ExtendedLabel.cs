using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Label whose platform renderer drops the font padding.
    /// </summary>
    public class ExtendedLabel : Label
    {
    }
}
