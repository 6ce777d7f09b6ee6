/*
 * Holds one appointment type for display. Title and IsHeighlighted go through SetProperty, so
 * bound views refresh when they change. The id, description, telehealth type and criteria page
 * fields are plain auto-properties that raise no change notification.
 */
namespace FentaRia.ViewModels.BookingAppointment
{
    public class AppointmentTypeViewModel : BaseViewModel
    {
        private string _Title;
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                this.SetProperty(ref _Title, value, "Title");
            }
        }
        private bool _IsHeighlighted;

        public bool IsHeighlighted
        {
            get
            {
                return _IsHeighlighted;
            }
            set
            {
                this.SetProperty(ref _IsHeighlighted, value, "IsHeighlighted");
            }
        }


        public int AppointmentTypeId { get; set; }

        public string Description { get; set; }

        public int telehealthType { get; set; }

        public bool criteriaWebPageRequired { get; set; }

        public string criteriaWebPageUrl { get; set; }
    }
}
