using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Entry that takes the one-time code the platform reads from the SMS.
    /// </summary>
    public class OTPAutoFillControl : Entry
    {
    }
}
