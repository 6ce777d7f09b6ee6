/*
 * Reads the saved "Log" preference once, on construction, and shows it in a label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace FentaRia.Views.Home
{
    public partial class ViewLogPage : ContentPage
    {
        public ViewLogPage()
        {
            InitializeComponent();
            // Falls back to the text "Empty" when no "Log" value has been stored.
            var Log = Preferences.Get("Log", "Empty");
            LogesLbl.Text = Log;
        }
    }
}
