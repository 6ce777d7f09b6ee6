/*
 * Builds a list of selectable specialisation filters from a list of doctors and toggles them on
 * tap. AddItems splits, trims and de-duplicates each doctor's specialisation text into FilterModel
 * chips. A tap flips a chip's colours, adds its name to or removes it from a static selection
 * list, and broadcasts the chip through MessagingCenter. The static list is shared by every
 * instance, and each constructor call replaces it with an empty one.
 */
using FentaRia.Models;
using FentaRia.ViewModels.DoctorDetails;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class SelectFiltersViewModel : BaseViewModel
    {
        /// <summary>
        /// The doctors the filters are built from; it is read only once, in AddItems.
        /// </summary>
        private List<RegularDoctorModel> listMedicalPracticeDoctors;
        private List<string> _items;
        /// <summary>
        /// The doctor list must not be null, because AddItems filters it straight away.
        /// Constructing a new instance empties the shared selection, so choices made through an
        /// earlier instance are dropped.
        /// </summary>
        public SelectFiltersViewModel(List<RegularDoctorModel> listMedicalPracticeDoctors, List<string> selectedFilterList1,string gender1)
        {
            this.listMedicalPracticeDoctors = listMedicalPracticeDoctors;
            filtersCategories = new ObservableCollection<FilterModel>();
            listSpecializations = new List<string>();
            selectedFilterList = new List<string>();
            AddItems();
        }

        #region [ICommands]

        /// <summary>
        /// Toggles a chip by its background colour. "#5705DB" means selected, so a tap reverts the
        /// chip to white with coloured text and removes its name. Any other value, including the
        /// initial "White", selects the chip and adds its name. Both branches then send the chip
        /// under the message "Hi".
        /// </summary>
        public ICommand FilterSelectCommand
        {
            get
            {
                return new Command(
                    (obj) =>
                    {
                        FilterModel filtermodel = obj as FilterModel;
                        if (string.Equals(filtermodel.BackgroundColor, "#5705DB"))
                        {
                            filtermodel.BackgroundColor = "#FFFFFF";
                            filtermodel.TextColor = "#5705DB";
                            selectedFilterList.Remove(filtermodel.FilterName);
                            MessagingCenter.Send(filtermodel, "Hi");
                        }
                        else
                        {
                            filtermodel.BackgroundColor = "#5705DB";
                            filtermodel.TextColor = "#FFFFFF";
                            selectedFilterList.Add(filtermodel.FilterName);
                            MessagingCenter.Send(filtermodel, "Hi");
                        }
                    });
            }
        }
        public ICommand Back_Tapped
        {
            get
            {
                return new Command((obj) => {
                    // The pop is started but not awaited, so the command returns at once.
                    Application.Current.MainPage.Navigation.PopModalAsync();
                }) ;
            }
        }
        #endregion
        #region [Methods]

        private void AddItems()
        {
            List<string> list = new List<string>();
            // Specialisations may hold several comma-separated values. All of them are joined and
            // split again, each piece trimmed, so "A, B" and "B" produce the entries "A" and "B".
            string str =string.Join(", ", listMedicalPracticeDoctors.Where(x => !string.IsNullOrEmpty(x.Specialisation)).Select(x => x.Specialisation).ToList());
            List<string> specializationList = new List<string>();
            // When no doctor has a specialisation, the joined string is empty and no chips are
            // added.
            if (!string.IsNullOrEmpty(str))
            {
                specializationList = str.Split(',').Select(x => x.Trim()).ToList();
                // Distinct runs after the trimming, so " B" and "B" make one filter.
                // Whitespace-only pieces are skipped below.
                specializationList = specializationList.Distinct().ToList();
                for (int i = 0; i < specializationList.Count; i++)
                {
                    if (!string.IsNullOrWhiteSpace(specializationList[i]))
                    {
                        filtersCategories.Add(new FilterModel()
                        {
                            FilterName = specializationList[i],
                            BackgroundColor = "White",
                            TextColor = "#5705DB"
                        });
                    }
                }
                // Filters already holds this same collection, so the setter's inequality check
                // skips the notification. The chips reach the view through the collection's own
                // change events.
                Filters = filtersCategories;
            }
        }

        #endregion

        #region [Properties]

        public List<string> listSpecializations
        {
            get
            {
                return _items;
            }
            set
            {
                if (_items != value)
                {
                    _items = value;
                    OnPropertyChanged(nameof(listSpecializations));
                }
            }
        }

        private ObservableCollection<FilterModel> filtersCategories;

        public ObservableCollection<FilterModel> Filters
        {
            get { return filtersCategories; }
            set
            {
                if (filtersCategories != value)
                {
                    filtersCategories = value;
                    OnPropertyChanged(nameof(Filters));
                }
            }
        }
        /// <summary>
        /// This field is static, so all instances share one selection list.
        /// </summary>
        private static List<string> _selectedFilterList;

        public static List<string> selectedFilterList
        {
            get { return _selectedFilterList; }
            set { _selectedFilterList = value; }
        }

        #endregion
    }
}
