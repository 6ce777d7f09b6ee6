/*
 * A Xamarin.Forms card that shows one ActivePlaces search result. It binds to that object and
 * shows or hides its images and arrow from the object's data, then passes the same object to
 * searchResultSelectedCommand when tapped. Only the parameterised constructor stores activePlaces,
 * so after the parameterless one a tap passes null.
 */
using System;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchMedicalCentreView : ContentView
    {
        public ActivePlaces activePlaces;
        public event SearchResultSelectedCommandDelegate searchResultSelectedCommand;

        public SearchMedicalCentreView()
        {
            InitializeComponent();
        }

        public int LocationID { get; set; }

        public SearchMedicalCentreView(ActivePlaces activePlaces)
        {
            InitializeComponent();
            BindingContext = activePlaces;
            this.activePlaces = activePlaces;

            if (activePlaces.photoName == null)
            {
                imgPhoto.IsVisible = false;
            }
            else
            {
                imgPhoto.IsVisible = true;
            }
            // With no medical centre image, the description uses a grey text colour instead of the
            // accent colour.
            if (activePlaces.medicalCentreImage == null)
            {
                imgMedicalCentre.IsVisible = false;
                lblDescription.TextColor = Color.FromHex("#4D4D4D");
            }
            else
            {
                lblDescription.TextColor = Color.FromHex("#00A8B6");
                imgMedicalCentre.IsVisible = true;
            }


            // The arrow shows only when locationID is zero or less: 0 shows it, 5 hides it.
            if (activePlaces.locationID > 0)
            {
                arrow.IsVisible = false;
            }
            else
            {
                arrow.IsVisible = true;
            }
        }


        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // With no subscriber attached, the null-conditional call makes a tap do nothing.
            searchResultSelectedCommand?.Invoke(activePlaces);
        }
    }

}
