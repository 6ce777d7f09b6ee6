using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Frame behind an entry field; the platform renderer keeps it flat.
    /// </summary>
    public class CustomEntryFrame : Frame
    {
    }
}
