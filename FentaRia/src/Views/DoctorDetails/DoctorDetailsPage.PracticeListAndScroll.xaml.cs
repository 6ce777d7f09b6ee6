/*
 * Builds the practice list and adjusts the page header while scrolling. One method fills a
 * container with one item view per entry in the view model's medical list and wires each item's
 * selection event to the view model. If the list is empty, it shows a no-data label instead. The
 * scroll handler swaps between two top header stacks and sets the navigation bar text colour from
 * the scroll direction, the parallax bar's opacity and the offset, resetting its state at the top.
 */
using FentaRia.ViewModels.DoctorDetails;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.DoctorDetails
{
    public partial class DoctorDetailsPage : ContentPage
    {
        private void ShowMedicalCenterList(DoctorDetailsViewModel obj)
        {
            if (doctorDetailsViewModel.MedicalList != null && doctorDetailsViewModel.MedicalList.Count > 0)
            {
                lstMedicalCenter.Children.Clear();
                lblNoData.IsVisible = false;
                foreach (var data in doctorDetailsViewModel.MedicalList)
                {
                    var item = new ContentViews.MedicalPracticeDetailListItemView(data);
                    // Each newly created item forwards its selection to the view model's handler.
                    item.medicalSelectedCommand += doctorDetailsViewModel.MedicalPracticeDetailListItemView_medicalSelectedCommand;
                    lstMedicalCenter.Children.Add(item);
                }
            }
            else
            {
                // The no-data label stays hidden while the location shimmer is visible.
                if (!doctorDetailsViewModel.LocationShimmerListVisible)
                {
                    lblNoData.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Static, so one value is shared by every instance of the page; it is reset to 1 when the
        /// offset reaches zero.
        /// </summary>
        static double prevoiusOpacity = 1;
        async void scrollview_Scrolled(object sender, ScrolledEventArgs e)
        {         
            DependencyService.Get<Interfaces.IStatusBarStyleManager>().SetDarkTheme();
            gridheight.Height = 310;
            GdDoctorDetails.Margin = new Thickness(0, -50, 0, 0);
            // A scroll counts as downward when the new offset exceeds the stored previous
            // position.
            if (previousScrollPosition < e.ScrollY)
            {
                //Scrolling down
                if (parallaxNavigationBar.Opacity >= 0.8)
                {
                    stackTop.IsVisible = false;
                    stackTop1.IsVisible = true;
                    // The colour change is posted to the main thread, and a null navigation is
                    // skipped.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (navigation != null)
                        {
                            navigation.BarTextColor = Color.Black;
                        }
                    });
                }
            }
            else
            {
                //Scrolling up
                if (e.ScrollY < 150)
                {
                    stackTop1.IsVisible = false;
                    stackTop.IsVisible = true;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (navigation != null)
                        {
                            navigation.BarTextColor = Color.White;
                        }
                    });
                }

                // Convert.ToInt16 rounds to the nearest integer, so an offset of 0.4 gives 0 and
                // is treated as the top, while 0.6 gives 1.
                if (Convert.ToInt16(e.ScrollY) == 0)
                {
                    previousScrollPosition = 0;
                    prevoiusOpacity = 1;
                    stackTop1.IsVisible = false;
                    stackTop.IsVisible = true;
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (navigation != null)
                        {
                            navigation.BarTextColor = Color.White;
                        }
                    });
                }
            }
          
        }
    }
}
