/*
 * Shows the user's regular practices in a home carousel, or as a full list when ForListView is
 * set. The practices come from LocationService and are mapped to RegularPracticeModel items on the
 * main thread. A static id list, replaced on each load, backs IsInRegularList. The "view all"
 * command opens a second instance in list mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using FentaRia.APIServices;
using FentaRia.DataTemplateSelectors;
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.ViewModels.Common;
using FentaRia.Views.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class RegularPracticesCarouselViewModel : BaseCarouselViewModel, ICarouselViewModel
    {
        public string Title => "Regular Practices";

        public ICommand ViewAllLinkTapped { get; set; }

        public TemplateType TemplateType { get { return TemplateType.RegularPractice; } }

        /// <summary>
        /// This list is static and shared by all instances; whichever instance loads last decides
        /// its contents.
        /// </summary>
        public static List<int> RegularPracticeIds { get; set; } = new List<int>();

        public static bool IsInRegularList(int locationId)
        {
            return RegularPracticeIds.Exists(id => locationId == id);
        }

        public bool ForListView { get; set; }

        public RegularPracticesCarouselViewModel()
        {
            ViewAllLinkTapped = new AsyncCommand(() => ExecuteViewAll());
        }

        public override int CarouselViewHeightRequest
        {
            get
            {
                return 210;
            }
        }
        public override Task LoadData()
        {
            return ExecuteIfNotBusy(() => ExecuteLoadData());
        }
        public override EventType RefreshEventType
        {
            get
            {
                return EventType.RefreshRegularPractices;
            }
        }
        private async Task ExecuteLoadData()
        {
            if (HasDataLoaded)
                return;

            // The flag is set before the fetch, so a failed or null fetch is not retried by later
            // LoadData calls on the same instance.
            HasDataLoaded = true;

            // The fetch has no size limit. Take below caps display at 25 in list mode or at
            // MaxItemsNumber in the carousel.
            var regularLocations = await LocationService.Instance.GetRegularLocation(true).ConfigureAwait(false);

            Device.BeginInvokeOnMainThread(() =>
            {
                Clear();

                RegularPracticeIds.Clear();

                if (regularLocations != null)
                {
                    // The ids cover every fetched location, not just the displayed ones.
                    RegularPracticeIds = regularLocations.Select(l => l.locationID).ToList();

                    foreach (LocationData location in regularLocations.Take(ForListView ? 25 : MaxItemsNumber))
                    {
                        // Every practice card carries the "view all" command as well as the source
                        // LocationData.
                        Items.Add(new RegularPracticeModel
                        {
                            MedicalCentreName = location.name,
                            PrescriptionTxt = location.description,
                            MPCID = location.locationID,
                            LocationData = location,
                            SeeMoreLinkTapped = ViewAllLinkTapped
                        });
                    }

                    // The "see more" tile appears only in carousel mode, when more locations
                    // arrived than MaxItemsNumber.
                    if (!ForListView && regularLocations.Count > MaxItemsNumber)
                    {
                        Items.Add(new RegularPracticeModel { IsSeeMore = true, SeeMoreLinkTapped = ViewAllLinkTapped });
                    }

                }
                UpdateVisualProperties();

                OnDataLoaded();
            });

        }

        private Task ExecuteViewAll()
        {
            // The list page gets its own list-mode instance, which fetches again and replaces the
            // shared RegularPracticeIds.
            return Application.Current.MainPage.Navigation.PushModalAsync(
                new GenericListPage(new RegularPracticesCarouselViewModel() { ForListView = true }));
        }


    }
}
