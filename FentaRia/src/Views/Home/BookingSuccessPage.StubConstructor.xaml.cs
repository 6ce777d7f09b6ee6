/*
 * Code-behind for a Xamarin.Forms content page whose constructor builds its view from XAML
 * compiled at build time.
 */
using FentaRia.CustomControl;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingSuccessPage : ContentPage
    {
        public BookingSuccessPage()
        {
            // Creates the elements declared in XAML, so code must not touch named controls before
            // this call.
            InitializeComponent();
        }

        public void BackButton_Clicked(object sender, EventArgs e)
        {
            

        }
    }
}
