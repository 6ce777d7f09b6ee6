using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Progress bar styled by its platform renderer.
    /// </summary>
    public class CustomProgressBar : ProgressBar
    {
    }
}
