/*
 * Code-behind for a XAML page whose constructor just builds its markup.
 */
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComingSoonPage 
    {
        public ComingSoonPage()
        {
            // Creates the controls declared in the page's XAML, compiled at build time.
            InitializeComponent();

        }
    }
}
