using FentaRia.ViewModels;

namespace FentaRia.Models
{
    /// <summary>
    /// One speciality filter tile. Its colours show whether it is selected and change when it is
    /// tapped, so they raise change notifications.
    /// </summary>
    public class FilterModel : BaseViewModel
    {
        public string FilterName { get; set; }

        private string _BackgroundColor;
        public string BackgroundColor
        {
            get
            {
                return _BackgroundColor;
            }
            set
            {
                this.SetProperty(ref _BackgroundColor, value, "BackgroundColor");
            }
        }

        private string _TextColor;
        public string TextColor
        {
            get
            {
                return _TextColor;
            }
            set
            {
                this.SetProperty(ref _TextColor, value, "TextColor");
            }
        }
    }
}
