/*
 * A Label subclass that adds no behaviour; its constructor is empty.
 */
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.Interfaces
{
    public class HyperlinkableLabel: Label
    {
        public HyperlinkableLabel()
        {
           
        }
    }
}
