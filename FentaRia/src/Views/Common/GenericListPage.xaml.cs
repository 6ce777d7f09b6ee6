/*
 * A modal page that shows a carousel view model as a list, with both the page and its list view
 * bound to it. Leaving the page, by the back command or the hardware back button, disposes the
 * view model when it is a BaseCarouselViewModel.
 */
using System;
using System.Threading.Tasks;
using FentaRia.Interfaces;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;

namespace FentaRia.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericListPage : ContentPage
    {
        public GenericListPage(ICarouselViewModel viewModel)
        {
            BackButtonCommand = new AsyncCommand(() => ExecuteBackButtonCommand());
            InitializeComponent();

            // For a view model that does not derive from BaseCarouselViewModel, the casts below
            // give null, so nothing is disposed.
            ListView.BindingContext = viewModel;
            BindingContext = viewModel;
        }

        public ICommand BackButtonCommand { get; set; }

        public async Task ExecuteBackButtonCommand()
        {
            try
            {
                (BindingContext as BaseCarouselViewModel)?.Dispose();
                 
                // The view model is disposed before popping, so it stays disposed even if the pop
                // fails. Such failures are logged, not rethrown.
                await Application.Current.MainPage.Navigation.PopModalAsync();
            }
            catch (Exception e)
            {
                Logger.TraceLog("GenericListPage: ExecuteBackButtonCommand"+e.Message);
            }

        }

        protected override bool OnBackButtonPressed()
        {
           (BindingContext as BaseCarouselViewModel)?.Dispose();
            
            // Disposal runs before the base class decides whether the back press is handled.
            return base.OnBackButtonPressed();
        }
    }
}
