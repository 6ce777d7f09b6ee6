using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Picker drawn without its platform border or underline.
    /// </summary>
    public class BorderlessPicker : Picker
    {
    }
}
