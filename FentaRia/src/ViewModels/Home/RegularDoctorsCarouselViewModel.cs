/*
 * Shows the user's regular doctors in a home carousel, or as a full list when ForListView is set.
 * LoadData runs the load through ExecuteIfNotBusy, and HasDataLoaded limits each instance to a
 * single fetch. The fetched resources are mapped to RegularDoctorModel items on the main thread. A
 * static id list, replaced on each load, lets other code ask IsInRegularList without holding an
 * instance. The "view all" command opens a second instance in list mode.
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
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.Views.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public class RegularDoctorsCarouselViewModel : BaseCarouselViewModel, ICarouselViewModel
    {
        public string Title { get { return "Regular Doctors"; } }
        public ICommand ViewAllLinkTapped { get; set; }

        public override int CarouselViewHeightRequest
        {
            get
            {
                return 210;
            }

        }

        public TemplateType TemplateType { get { return TemplateType.RegularDoctor; } }

        /// <summary>
        /// This list is static, so every instance shares it, and the most recent load from any
        /// instance replaces it.
        /// </summary>
        public static List<int> RegularDoctorIds { get; set; } = new List<int>();

        public static bool IsInRegularList(int resourceId)
        {
            // This is a linear scan over the shared id list.
            return RegularDoctorIds.Exists(id => resourceId == id);
        }

        /// <summary>
        /// In list mode up to 25 doctors are fetched and shown, and no "see more" tile is added.
        /// </summary>
        public bool ForListView { get; set; }

        public RegularDoctorsCarouselViewModel()
        {
            ViewAllLinkTapped = new AsyncCommand(() => ExecuteViewAll());
        }
        public override Task LoadData()
        {
            return ExecuteIfNotBusy(() => ExecuteLoadData());
        }

        public override EventType RefreshEventType
        {
            get
            {
                return EventType.RefreshRegularDoctors;
            }
        }

        public async Task ExecuteLoadData()
        {
            if (HasDataLoaded)
                return;

            // The flag is set before the fetch. A fetch that returns null or throws still counts
            // as loaded, so calling LoadData again will not retry.
            HasDataLoaded = true;

            // In carousel mode one extra doctor is requested to detect overflow. For example, with
            // MaxItemsNumber 5 the fetch asks for 6; if 6 come back, 5 are shown plus a "see more"
            // tile. ConfigureAwait(false) may resume off the UI thread, which is why the
            // collection is updated inside BeginInvokeOnMainThread.
            var regularResources = await ResourceService.Instance.GetRegularResources(0, ForListView ? 25 : MaxItemsNumber + 1, true).ConfigureAwait(false);

            Device.BeginInvokeOnMainThread(() =>
            {
                Clear();

                // The ids are cleared before the null check, so a null result leaves both the
                // items and the shared ids empty.
                RegularDoctorIds.Clear();


                if (regularResources != null)
                {
                    // The ids come from every fetched resource, including the overflow one that is
                    // not displayed.
                    RegularDoctorIds = regularResources.Select(l => l.resourceId).ToList();

                    foreach (ResourceModel resource in regularResources.Take(ForListView ? 25 : MaxItemsNumber))
                    {
                        Items.Add(GetRegularDoctorModel(resource));
                    }

                    if (!ForListView && regularResources.Count > MaxItemsNumber)
                    {
                        Items.Add(new RegularDoctorModel { IsSeeMore = true, SeeMoreLinkTapped = ViewAllLinkTapped });
                    }
                }

                UpdateVisualProperties();

                OnDataLoaded();
            });

        }

        /// <summary>
        /// Maps one ResourceModel to a card model. Gender 1 becomes "Female" and any other value
        /// becomes "Male". Specialties and languages are each joined with ", ".
        /// </summary>
        public static RegularDoctorModel GetRegularDoctorModel(ResourceModel resource)
        {
            var doctorModel = new RegularDoctorModel
            {
                DoctorName = resource.name,
                DoctorID = resource.resourceId,
                Gender = resource.gender == 1 ? "Female" : "Male",
                PhotoData = (string.IsNullOrEmpty(resource.photoData) ? "" : resource.photoData),
                BillingFlags = resource.billingFlags,
                Bio = resource.bio,
                NotesForPatients = resource.notesForPatients,
                BillingInfo = resource.billingInfo
            };

            var specialisations = resource.specialties.Select(s => s.name);
            string result = string.Join(", ", specialisations);
            doctorModel.Specialisation = result;

            var languages = resource.languages.Select(s => s.name);
            doctorModel.Languages = string.Join(", ", languages);

            if (resource.nextAvailableSlot != null)
            {
                DateTime dt;
                // The slot string is parsed with DateTime.Parse, which uses the current culture
                // and throws on text it cannot parse.
                dt = DateTime.Parse(resource.nextAvailableSlot);
                if (dt != DateTime.MinValue)
                {
                    string dateTimeFormat;

                    // The label is built as the day name and day number, then the suffix from
                    // GetDateSuffix for that day, then the abbreviated month and the 12-hour time.
                    dateTimeFormat = dt.ToString("dddd, d") + CommonServices.GetDateSuffix(dt.Day) + dt.ToString(" MMM - h:mmtt");
                    doctorModel.NextAvailableTime = dateTimeFormat;
                    doctorModel.NextAvailableDateTime = dt;
                }

            }

            return doctorModel;
        }

        private Task ExecuteViewAll()
        {
            // "View all" pushes a fresh list-mode instance, and its load overwrites the shared
            // RegularDoctorIds.
            return Application.Current.MainPage.Navigation.PushModalAsync(
                new GenericListPage(new RegularDoctorsCarouselViewModel() { ForListView = true }));
        }


    }

}
