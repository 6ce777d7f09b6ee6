using FentaRia.ViewModels;

namespace FentaRia.Models
{
    /// <summary>
    /// An appointment type offered at a location or by a resource. IsHeighlighted is set by the
    /// pages, not sent, and raises a change notification so the selection bar follows it.
    /// </summary>
    public class AppointmentTypeModel : BaseViewModel
    {
        public int apptTypeID { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public int telehealthType { get; set; }
        public bool criteriaWebPageRequired { get; set; }
        public string criteriaWebPageUrl { get; set; }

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
    }
}
