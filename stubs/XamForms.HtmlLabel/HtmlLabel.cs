// Stand-in for XamForms.HtmlLabel: a Label whose Text is HTML. There is no screen to render the
// markup on, so it is an ordinary Label holding the bound text.
using Xamarin.Forms;

namespace XamForms.HtmlLabel
{
    public class HtmlLabel : Label
    {
    }
}
