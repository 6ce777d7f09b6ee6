using FentaRia.ContentViews;
using FentaRia.Models;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;

namespace FentaRia.DataTemplateSelectors
{
    /// <summary>
    /// Picks the card view for a carousel or list item: TemplateType names the card, and when it
    /// is None the item's own type does. A list view gets each card inside a cell.
    /// </summary>
    public class GenericDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Which card the items of this carousel or list use.
        /// </summary>
        public TemplateType TemplateType { get; set; }

        /// <summary>
        /// True when the selector serves a ListView, whose templates must make cells.
        /// </summary>
        public bool ForListView { get; set; }

        // One template per card and container, so a recycling list reuses its cells.
        DataTemplate _regularPractice, _regularDoctor, _upcomingAppointment, _pastAppointment;
        DataTemplate _regularPracticeCell, _regularDoctorCell, _upcomingAppointmentCell, _pastAppointmentCell;

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var templateType = TemplateType;
            if (templateType == TemplateType.None)
            {
                if (item is RegularPracticeModel)
                    templateType = TemplateType.RegularPractice;
                else if (item is RegularDoctorModel)
                    templateType = TemplateType.RegularDoctor;
                else if (item is AppointmentModel)
                    templateType = TemplateType.UpcomingAppoitment;
            }

            switch (templateType)
            {
                case TemplateType.RegularPractice:
                    return ForListView
                        ? _regularPracticeCell ?? (_regularPracticeCell = CellTemplate(() => new RegularPracticeView()))
                        : _regularPractice ?? (_regularPractice = new DataTemplate(typeof(RegularPracticeView)));
                case TemplateType.RegularDoctor:
                    return ForListView
                        ? _regularDoctorCell ?? (_regularDoctorCell = CellTemplate(() => new RegularDoctorView()))
                        : _regularDoctor ?? (_regularDoctor = new DataTemplate(typeof(RegularDoctorView)));
                case TemplateType.UpcomingAppoitment:
                    return ForListView
                        ? _upcomingAppointmentCell ?? (_upcomingAppointmentCell = CellTemplate(() => new UpcomingAppointmentView()))
                        : _upcomingAppointment ?? (_upcomingAppointment = new DataTemplate(typeof(UpcomingAppointmentView)));
                case TemplateType.PastAppointment:
                    return ForListView
                        ? _pastAppointmentCell ?? (_pastAppointmentCell = CellTemplate(() => new PastAppointmentView()))
                        : _pastAppointment ?? (_pastAppointment = new DataTemplate(typeof(PastAppointmentView)));
                default:
                    return null;
            }
        }

        static DataTemplate CellTemplate(System.Func<View> createView)
        {
            return new DataTemplate(() => new ViewCell { View = createView() });
        }
    }
}
