using Xamarin.Forms;

namespace FentaRia.ViewModels.BookingAppointment
{
    /// <summary>
    /// One row of the "who is this appointment for" list: Myself (FamilyMemberId 0), a family
    /// member, or "Add Family Member" (FamilyMemberId -1). Picking a row restyles every row, so
    /// the frame image and the font size raise change notifications.
    /// </summary>
    public class RelativeModel : BaseViewModel
    {
        public string RelativeName { get; set; }
        public int FamilyMemberId { get; set; }
        public int RelationId { get; set; }

        private string _BookerFrameColor;
        /// <summary>
        /// Name of the frame image drawn behind the row.
        /// </summary>
        public string BookerFrameColor
        {
            get
            {
                return _BookerFrameColor;
            }
            set
            {
                this.SetProperty(ref _BookerFrameColor, value, "BookerFrameColor");
            }
        }

        public Color BookerNameColor { get; set; }

        private double _lblRelativeFontAttribute;
        public double lblRelativeFontAttribute
        {
            get
            {
                return _lblRelativeFontAttribute;
            }
            set
            {
                this.SetProperty(ref _lblRelativeFontAttribute, value, "lblRelativeFontAttribute");
            }
        }

        public string FontFamilys { get; set; }
    }
}
