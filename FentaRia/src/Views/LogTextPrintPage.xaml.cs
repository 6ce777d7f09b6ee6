/*
 * Shows the text saved under the "Log" preference key, or nothing if none is saved.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogTextPrintPage : ContentPage
    {
        public LogTextPrintPage()
        {
            InitializeComponent();
            // Read once at construction, so later log changes appear only on a newly created page.
            LogtextLable.Text = Preferences.Get("Log", "");
        }
    }
}
