/*
 * Shows a modal page where the user picks one gender option (All, Male or Female) and any number
 * of filter tags, and restores an earlier choice when one is passed in. The constructor builds the
 * view model from the doctor list, binds its Filters to the collection view and highlights All. If
 * a filter list or a gender other than All arrives, setOldFilterData repaints that state. The
 * chosen gender lives in genderSelection, while chosen tags live in the static
 * SelectFiltersViewModel.selectedFilterList. Applying sends the gender followed by the tags
 * through filtersSelectedCommand, then closes the modal.
 */
using FentaRia.Models;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Home;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectFiltersPage : ContentPage
    {
        SelectFiltersViewModel selectFiltersViewModel;
        /// <summary>
        /// Subscribers receive one list whose first element is the gender choice and whose
        /// remaining elements are filter names.
        /// </summary>
        public event FiltersSelectedCommandDelegate filtersSelectedCommand;
        /// <summary>
        /// Set to "All", "Male" or "Female" by the three gender button handlers, and read when
        /// filters are applied.
        /// </summary>
        public string genderSelection;

        public SelectFiltersPage(List<RegularDoctorModel> listMedicalPracticeDoctors, List<string> selectedFilterList1, string gender1)
        {
            genderSelection = "";

            InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, StatusBarStyle.DarkText);
            selectFiltersViewModel = new SelectFiltersViewModel(listMedicalPracticeDoctors, selectedFilterList1, gender1);
            specialInterestCollectionView.ItemsSource = selectFiltersViewModel.Filters;
            BindingContext = selectFiltersViewModel;
            genderSelection = "All";
            FrameAll.BackgroundColor = Color.FromHex("#5705DB");
            btnAll.TextColor = Color.White;
            btnMale.TextColor = Color.FromHex("#5705DB");
            btnFemale.TextColor = Color.FromHex("#5705DB");

            // Restores only when there is something to restore: an empty or null list with "All"
            // keeps the defaults, while "Female" with no tags still restores the gender.
            if ((selectedFilterList1 != null && selectedFilterList1.Count > 0) || !gender1.Equals("All"))
            {
                // Replaces the static list shared with the view model, and turns null into an
                // empty list so the loop in setOldFilterData can run.
                SelectFiltersViewModel.selectedFilterList = selectedFilterList1 ?? new List<string>();
                genderSelection = gender1;
                setOldFilterData();
            }
        }

        private void setOldFilterData()
        {
            // Reuses the click handlers with null event args to repaint the frames; any other
            // string keeps the constructor's All styling, but genderSelection still holds that
            // string.
            if (genderSelection == "All")
            {
                btnAll_Clicked(btnAll, null);
            }
            else if (genderSelection == "Female")
            {
                btnFemale_Clicked(btnFemale, null);
            }
            else if (genderSelection == "Male")
            {
                btnMale_Clicked(btnMale, null);
            }

            // Highlights each previously chosen filter; a name with no matching entry in Filters
            // is skipped.
            foreach (string filter in SelectFiltersViewModel.selectedFilterList)
            {
                var item = selectFiltersViewModel.Filters.Where(x => x.FilterName == filter).FirstOrDefault();
                if (item != null)
                {
                    item.BackgroundColor = "#5705DB";
                    item.TextColor = "White";
                }
            }
            specialInterestCollectionView.ItemsSource = selectFiltersViewModel.Filters;
        }

        private void clearAllFilter_tapped(object sender, EventArgs e)
        {
            // Emptying the static list means a later apply sends only the gender, for example
            // ["All"].
            SelectFiltersViewModel.selectedFilterList.Clear();
            btnApplyFilters.Text = "Apply Filters";
            genderSelection = "All";
            btnAll_Clicked(btnAll, null);
            // Resets every tag to the unselected colours, the reverse of the highlight used in
            // setOldFilterData.
            for (int i = 0; i < selectFiltersViewModel.Filters.Count(); i++)
            {
                selectFiltersViewModel.Filters[i].BackgroundColor = "White";
                selectFiltersViewModel.Filters[i].TextColor = "#5705DB";
            }
            specialInterestCollectionView.ItemsSource = selectFiltersViewModel.Filters;
        }

        private void MtBtnApplyFilter_Clicked(object sender, EventArgs e)
        {
            try
            {
                List<string> finalFilterList = new List<string>();
                // Gender always comes first, so selecting Male plus tags A and B yields ["Male",
                // "A", "B"].
                finalFilterList.Add(genderSelection);
                finalFilterList.AddRange(SelectFiltersViewModel.selectedFilterList);
                // The null check lets the page close even when no handler is attached.
                filtersSelectedCommand?.Invoke(finalFilterList);
                Navigation.PopModalAsync();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectFilterPage - MtBtnApplyFilter_Clicked" + ex.Message);
            }
        }

        /// <summary>
        /// Each gender handler highlights its own frame and button and resets the other two, so
        /// only one option looks selected; the other two handlers follow the same pattern.
        /// </summary>
        private void btnAll_Clicked(object sender, EventArgs e)
        {
            try
            {
                FrameAll.BackgroundColor = Color.FromHex("#5705DB");
                btnAll.TextColor = Color.White;
                FrameFemale.BackgroundColor = Color.White;
                btnFemale.TextColor = Color.FromHex("#5705DB");
                FrameMale.BackgroundColor = Color.White;
                btnMale.TextColor = Color.FromHex("#5705DB");
                genderSelection = "All";
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectFilterPage - btnAll_Clicked" + ex.Message);
            }
        }

        private void btnMale_Clicked(object sender, EventArgs e)
        {
            try
            {
                FrameMale.BackgroundColor = Color.FromHex("#5705DB");
                btnMale.TextColor = Color.White;
                FrameFemale.BackgroundColor = Color.White;
                btnFemale.TextColor = Color.FromHex("#5705DB");
                FrameAll.BackgroundColor = Color.White;
                btnAll.TextColor = Color.FromHex("#5705DB");
                genderSelection = "Male";
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectFilterPage - btnMale_Clicked" + ex.Message);
            }
        }

        private void btnFemale_Clicked(object sender, EventArgs e)
        {
            try
            {
                FrameFemale.BackgroundColor = Color.FromHex("#5705DB");
                btnFemale.TextColor = Color.White;
                FrameMale.BackgroundColor = Color.White;
                btnMale.TextColor = Color.FromHex("#5705DB");
                FrameAll.BackgroundColor = Color.White;
                btnAll.TextColor = Color.FromHex("#5705DB");
                genderSelection = "Female";
            }
            catch (Exception ex)
            {
                Logger.TraceLog("SelectFilterPage - btnFemale_Clicked" + ex.Message);
            }
        }

        /// <summary>
        /// Returning true marks the hardware back press as handled, so the page stays open; the
        /// result of the base call is ignored.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            try
            {
                base.OnBackButtonPressed();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error HomePage-OnBackButtonPressed " + ex.Message.ToString());
            }
            return true;
        }
    }
}
