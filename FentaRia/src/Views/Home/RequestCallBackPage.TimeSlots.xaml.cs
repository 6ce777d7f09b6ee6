/*
 * Holds the callback time-slot choice for one day: a numbered selection from 1 to 4 and four radio
 * image names that a view can bind to. The MorningSlotClick command takes the slot number as a
 * string, stores it in SelctedSlot, then marks that slot's image checked and the other three
 * unchecked. Setting SelctedSlot directly only marks its own image checked and leaves the other
 * three unchanged. The partial RequestCallBackPage declaration adds no members.
 */
using System.Windows.Input;
using Acr.UserDialogs;
using FentaRia.Helpers;
using FentaRia.Services;
using FentaRia.ViewModels;
using Newtonsoft.Json;
using Plugin.Settings;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class RequestCallBackPage : ContentPage
    {

    }
    
    /// <summary>
    /// Per-day slot state; the availability flags all start true and are plain auto-properties, so
    /// changing them raises no change notification.
    /// </summary>
    public class TimeSlots : BaseViewModel
    {
        public int day { get; set; }
        public bool IsSelected { get; set; }
        public bool IsTimeSlotsAvailable { get; set; } = true;
        public bool MorningSlot { get; set; } = true;
        public bool MidDaySlot { get; set; } = true;
        public bool AfternoonSlot { get; set; } = true;
        public bool EveningSlot { get; set; } = true;

        /// <summary>
        /// Slot numbers run 1 morning, 2 midday, 3 afternoon, 4 evening. The initializer skips the
        /// setter, so a new instance reports slot 1 while all four images start as RadioUnchecked.
        /// </summary>
        int selctedSlot = 1;
        public int SelctedSlot
        {
            get { return selctedSlot; }
            set
            {
                selctedSlot = value;
                OnPropertyChanged("SelctedSlot");
                // Only the chosen image is set to RadioChecked here; values outside 1–4 are stored
                // but touch no image.
                if (value == 1)
                {
                    ImgMorningSlot = "RadioChecked";
                }
                else if (value == 2)
                {
                    ImgMiddaySlot = "RadioChecked";
                }
                else if (value == 3)
                {
                    ImgAfternoonSlot = "RadioChecked";
                }
                else if (value == 4)
                {
                    ImgEveningSlot = "RadioChecked";
                }
            }
        }
        /// <summary>
        /// Each image property raises a change notification under its own name, so a bound image
        /// source refreshes on every assignment.
        /// </summary>
        string imgMorningSlot = "RadioUnchecked";
        public string ImgMorningSlot
        {
            get
            {
                return imgMorningSlot;

            }
            set
            {
                imgMorningSlot = value;
                OnPropertyChanged("ImgMorningSlot");
            }
        }
        string imgMiddaySlot = "RadioUnchecked";
        public string ImgMiddaySlot
        {
            get
            {
                return imgMiddaySlot;
            }
            set
            {
                imgMiddaySlot = value;
                OnPropertyChanged("ImgMiddaySlot");
            }
        }
        string imgAfternoonSlot = "RadioUnchecked";
        public string ImgAfternoonSlot
        {
            get
            {
                return imgAfternoonSlot;
            }
            set
            {
                imgAfternoonSlot = value;
                OnPropertyChanged("ImgAfternoonSlot");
            }
        }
        string imgEveningSlot = "RadioUnchecked";
        public string ImgEveningSlot
        {
            get
            {
                return imgEveningSlot;
            }
            set
            {
                imgEveningSlot = value;
                OnPropertyChanged("ImgEveningSlot");
            }
        }
        /// <summary>
        /// Each read of this property builds a new Command instance.
        /// </summary>
        public ICommand MorningSlotClick
        {
            get
            {
                // The parameter is compared as a string, so a binding must pass "1" to "4"; null
                // or any other text leaves every property unchanged.
                return new Command<string>((obj) =>
                {
                    if (obj == "1")
                    {
                        // Setting SelctedSlot already checks this image, and the lines after it
                        // uncheck the other three. For example, passing "3" leaves only
                        // ImgAfternoonSlot as RadioChecked.
                        SelctedSlot = 1;
                        ImgMorningSlot = "RadioChecked";
                        ImgMiddaySlot = "RadioUnchecked";
                        ImgAfternoonSlot = "RadioUnchecked";
                        ImgEveningSlot = "RadioUnchecked";
                    }
                    else if (obj == "2")
                    {
                        SelctedSlot = 2;
                        ImgMorningSlot = "RadioUnchecked";
                        ImgMiddaySlot = "RadioChecked";
                        ImgAfternoonSlot = "RadioUnchecked";
                        ImgEveningSlot = "RadioUnchecked";
                    }
                    else if (obj == "3")
                    {
                        SelctedSlot = 3;
                        ImgMorningSlot = "RadioUnchecked";
                        ImgMiddaySlot = "RadioUnchecked";
                        ImgAfternoonSlot = "RadioChecked";
                        ImgEveningSlot = "RadioUnchecked";
                    }
                    else if (obj == "4")
                    {
                        SelctedSlot = 4;
                        ImgMorningSlot = "RadioUnchecked";
                        ImgMiddaySlot = "RadioUnchecked";
                        ImgAfternoonSlot = "RadioUnchecked";
                        ImgEveningSlot = "RadioChecked";
                    }
                });
            }
        }
    }
}
