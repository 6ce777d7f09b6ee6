/*
 * Shows a page bound to a ViewListFavDoctorViewModel with dark status bar text, and makes a new
 * view model each time the page appears. The hardware back button closes the modal page through
 * the application's main page navigation.
 */
using System;
using FentaRia.CustomControl;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewListFavDoctorPage : ContentPage
    {
        ViewListFavDoctorViewModel viewListFavDoctorViewModel;

        public ViewListFavDoctorPage()
        {
                    
            InitializeComponent();
            StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            viewListFavDoctorViewModel = new ViewListFavDoctorViewModel();
            BindingContext = viewListFavDoctorViewModel;
          

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new view model replaces the one made in the constructor, so whatever its
            // constructor sets up runs again on each appearance.
            viewListFavDoctorViewModel = new ViewListFavDoctorViewModel();
            BindingContext = viewListFavDoctorViewModel;
        }

        protected override bool OnBackButtonPressed()
        {
            
                try
                {
                    Application.Current.MainPage.Navigation.PopModalAsync();             
                    // Returning true marks the back press as handled, so the default back
                    // navigation doesn't also run; false lets it proceed.
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
    }
