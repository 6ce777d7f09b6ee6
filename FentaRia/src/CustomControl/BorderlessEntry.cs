using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Entry drawn without its platform border or underline.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
