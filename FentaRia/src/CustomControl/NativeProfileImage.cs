using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Profile picture; the platform renderer clips it.
    /// </summary>
    public class NativeProfileImage : Image
    {
    }
}
