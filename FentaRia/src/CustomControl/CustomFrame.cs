using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Frame whose card shadow the platform renderer draws.
    /// </summary>
    public class CustomFrame : Frame
    {
    }
}
