using FentaRia.ViewModels;
using Xamarin.Forms;

namespace FentaRia.Models
{
    /// <summary>
    /// One tile of the booking page: a month (Month), a day (day) or a time (TimeSlot1).
    /// IsHeighlighted is switched as the user picks tiles and raises a change notification so the
    /// selection bar follows it.
    /// </summary>
    public class TimeSlotModel : BaseViewModel
    {
        /// <summary>
        /// A slot time shown as "h:mmtt" in lower case, for example "2:05pm".
        /// </summary>
        public string TimeSlot1 { get; set; }
        /// <summary>
        /// "Today", or the short weekday and the day of month, for example "Tue 14".
        /// </summary>
        public string day { get; set; }
        /// <summary>
        /// Month name and year, for example "April 2025".
        /// </summary>
        public string Month { get; set; }
        public bool isDayDisabled { get; set; }
        public Color lblDayTextColor { get; set; }
        public Color BorderColor { get; set; }
        public double BorderWidth { get; set; }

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
