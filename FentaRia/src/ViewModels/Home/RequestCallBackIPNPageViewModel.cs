/*
 * Drives a call-back request screen by building three day entries, today, the next day and the day
 * after, whose open periods depend on the current hour. It also tracks which day is centred in a
 * scrolling list and sets the call-back button's colour to match. The constructor seeds defaults
 * and chooses the guest or logged-in layout from the stored mobile number, then calls GetSlots. A
 * scroll event moves SelctedTimeSlot and the day underlines, then calls CallBackButton to
 * recompute the button colour. The button command recomputes that colour again and opens the
 * success popup only when a slot is selected and the colour is full strength.
 */
using FentaRia.Helpers;
using FentaRia.UtilityClasses;
using FentaRia.Views;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using OpenNETCF.Extensions;
using Refit;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Home
{
    public partial class RequestCallBackIPNPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Order matters here. Fields are seeded first, the stored mobile number then picks the
        /// layout, and GetSlots runs last so that its after-hours branch can fade the button again.
        /// </summary>
        public RequestCallBackIPNPageViewModel()
        {
            // These backing fields are written directly, so no change notifications fire. The
            // starting state is a faint button with the Today tab highlighted.
            _isBtnCallBackEnabled = true;
            _btnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
            _txtTodayTextColor = Color.FromHex("#5705DB");
            _todayUnderlineBgColor = Color.FromHex("#5705DB");
            Slots = new ObservableCollection<TimeSlots>();
            SelctedTimeSlot = new TimeSlots();
            // An empty stored number, or the word "Skip" in any letter case, counts as a guest,
            // who must fill in the user-data fields. CallBackButton applies the same test.
            if (String.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) ||
                SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
            {
                IsStkUserDataVisible = true;
            }
            else
            {
                IsBtnCallBackEnabled = true;
                BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
            }
            GetSlots();
        }
        /// <summary>
        /// This is a public field, not a property, so views are not told when it changes. Null
        /// means no bookable day is chosen, and CallBackButton then keeps the button faint.
        /// </summary>
        public TimeSlots SelctedTimeSlot;
        private ObservableCollection<TimeSlots> _slots;
        private bool _isStkUserDataVisible;
        private bool _isBtnCallBackEnabled;
        private bool _isImgMobileVisible;
        private bool _isImgFullNameVisible;
        private Color _btnCallBackBackgroundColor, _txtTodayTextColor, _todayUnderlineBgColor, _tomorrowUnderlineBgColor, _nextDayUnderlineBgColor;
        #region command

        /// <summary>
        /// A new Command is created every time this property is read.
        /// </summary>
        public ICommand BtnCallBack_Clicked
        {
            get
            {
                return new Command(async (obj) =>
                {                   
                    // CallBackButton runs first so that the colour check below sees the current
                    // selection and user-data flags.
                    CallBackButton();
                    // The full-strength colour doubles as the readiness flag, because
                    // CallBackButton sets IsBtnCallBackEnabled to true in every branch.
                    // "#1A5705DB" is the same colour with alpha 0x1A, so it never matches here.
                    if (SelctedTimeSlot != null && BtnCallBackBackgroundColor == Color.FromHex("#5705DB"))
                    {
                        await PopupNavigation.PushAsync(new CallBackSucessPopup("FentaRia Customer Service", SelctedTimeSlot));
                    }
                });
            }
        }

        public ICommand BackButton_Command
        {
            get
            {
                return new Command(async (obj) =>
                {
                    try
                    {
                        // Closes the current modal page; any failure is only logged.
                        await Application.Current.MainPage.Navigation.PopModalAsync();
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog("Error MedicalCenterDetails-imgBtnBack_Clicked " + ex.Message);
                    }
                });
            }
        }
        #endregion
        #region method

        /// <summary>
        /// Fills Slots with exactly three entries, for day 0, 1 and 2. Today's entry is selected
        /// unless it is 19:00 or later. Tomorrow and the day after always start with SelctedSlot 1.
        /// </summary>
        private void GetSlots()
        {
            DateTime today = DateTime.Now;
            // From 19:00 on, today has no period left. All four slot flags and
            // IsTimeSlotsAvailable are set to false, nothing is selected, and both the button and
            // the Today label are faded.
            if (today.Hour >= 19)
            {
                TimeSlots slot = new TimeSlots() { day = 0, IsSelected = true };
                slot.MorningSlot = false;
                slot.MidDaySlot = false;
                slot.AfternoonSlot = false;
                slot.EveningSlot = false;
                slot.IsTimeSlotsAvailable = false;
                Slots.Add(slot);
                Slots.Add(new TimeSlots() { day = 1, IsSelected = false, SelctedSlot = 1 });
                Slots.Add(new TimeSlots() { day = 2, IsSelected = false, SelctedSlot = 1 });
                SelctedTimeSlot = null;
                BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                TxtTodayTextColor = Color.FromHex("#1A5705DB");
            }
            else
            {
                TimeSlots slot = new TimeSlots() { day = 0, IsSelected = true, SelctedSlot = 1 };
                // The hour thresholds are checked from latest to earliest, so the first match
                // wins. For example, at 14:30 the 16 test fails and the 13 test passes, which
                // turns off morning and mid-day and preselects slot 3. Before 11:00 every period
                // keeps its default and slot 1 stays selected.
                if (DateTime.Now.Hour >= 16)
                {
                    slot.MorningSlot = false;
                    slot.MidDaySlot = false;
                    slot.AfternoonSlot = false;
                    slot.SelctedSlot = 4;
                }
                else if (DateTime.Now.Hour >= 13)
                {
                    slot.MorningSlot = false;
                    slot.MidDaySlot = false;
                    slot.SelctedSlot = 3;
                }
                else if (DateTime.Now.Hour >= 11)
                {
                    slot.MorningSlot = false;
                    slot.SelctedSlot = 2;
                }
                Slots.Add(slot);
                Slots.Add(new TimeSlots() { day = 1, IsSelected = false, SelctedSlot = 1 });
                Slots.Add(new TimeSlots() { day = 2, IsSelected = false, SelctedSlot = 1 });
                // Today's entry becomes the default selection whenever some period today is still
                // open.
                SelctedTimeSlot = Slots[0];
            }
        }

        /// <summary>
        /// Receives the index of the centred day and uses it directly to index Slots, so it must be
        /// between 0 and 2 for the three entries GetSlots builds.
        /// </summary>
        public void TimeSlots_Scrolled(object sender, ItemsViewScrolledEventArgs e)
        {
            SelctedTimeSlot = Slots[e.CenterItemIndex];
            if (e.CenterItemIndex == 0)
            {
                // Only the centred day gets the ColorBlue resource underline; the other two
                // underlines are made transparent.
                TodayUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TomorrowUnderlineBgColor = Color.Transparent;
                NextDayUnderlineBgColor = Color.Transparent;
                // Only today can be unavailable, so only index 0 can clear the selection. A later
                // day always stays selected.
                if (!Slots[e.CenterItemIndex].IsTimeSlotsAvailable)
                {
                    SelctedTimeSlot = null;
                }
            }
            else if (e.CenterItemIndex == 1)
            {
                TomorrowUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TodayUnderlineBgColor = Color.Transparent;
                NextDayUnderlineBgColor = Color.Transparent;
            }

            if (e.CenterItemIndex == 2)
            {
                NextDayUnderlineBgColor = (Color)Application.Current.Resources["ColorBlue"];
                TomorrowUnderlineBgColor = Color.Transparent;
                TodayUnderlineBgColor = Color.Transparent;
            }
            // Recomputes the button colour after the selection may have changed.
            CallBackButton();
        }

        /// <summary>
        /// Sets the button colour from the selection. A guest also needs both IsImgMobileVisible
        /// and IsImgFullNameVisible to be true, while a user with a stored number needs only a
        /// non-null SelctedTimeSlot. For example, a guest with a slot but without the full-name
        /// flag gets the faded colour.
        /// </summary>
        public void CallBackButton()
        {
            if (String.IsNullOrEmpty(SettingsImplementation.LoggedInUserMobileNumber) ||
                SettingsImplementation.LoggedInUserMobileNumber.Equals("Skip", StringComparison.CurrentCultureIgnoreCase))
            {
                if (IsImgMobileVisible && IsImgFullNameVisible && SelctedTimeSlot != null)
                {
                    IsBtnCallBackEnabled = true;
                    BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
                }
                else
                {
                    BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                    IsBtnCallBackEnabled = true;
                }
            }
            else
            {
                if (SelctedTimeSlot != null)
                {
                    IsBtnCallBackEnabled = true;
                    BtnCallBackBackgroundColor = Color.FromHex("#5705DB");
                }
                else
                {
                    BtnCallBackBackgroundColor = Color.FromHex("#1A5705DB");
                    IsBtnCallBackEnabled = true;
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Replacing the whole collection raises a notification; added items reach views through
        /// the collection's own change events. This setter and those below notify on every set,
        /// even when the value is unchanged.
        /// </summary>
        public ObservableCollection<TimeSlots> Slots
        {
            get
            {
                return _slots;
            }

            set
            {
                _slots = value;
                OnPropertyChanged("Slots");
            }
        }

        public bool IsStkUserDataVisible
        {
            get
            {
                return _isStkUserDataVisible;
            }

            set
            {
                _isStkUserDataVisible = value;
                OnPropertyChanged("IsStkUserDataVisible");
            }
        }
        public bool IsBtnCallBackEnabled
        {
            get
            {
                return _isBtnCallBackEnabled;
            }

            set
            {
                _isBtnCallBackEnabled = value;
                OnPropertyChanged("IsBtnCallBackEnabled");
            }
        }
        public bool IsImgMobileVisible
        {
            get
            {
                return _isImgMobileVisible;
            }

            set
            {
                _isImgMobileVisible = value;
                OnPropertyChanged("IsImgMobileVisible");
            }
        }
        public bool IsImgFullNameVisible
        {
            get
            {
                return _isImgFullNameVisible;
            }

            set
            {
                _isImgFullNameVisible = value;
                OnPropertyChanged("IsImgFullNameVisible");
            }
        }
        public Color BtnCallBackBackgroundColor
        {
            get
            {
                return _btnCallBackBackgroundColor;
            }

            set
            {
                _btnCallBackBackgroundColor = value;
                OnPropertyChanged("BtnCallBackBackgroundColor");
            }
        }

        public Color TxtTodayTextColor
        {
            get
            {
                return _txtTodayTextColor;
            }

            set
            {
                _txtTodayTextColor = value;
                OnPropertyChanged("TxtTodayTextColor");
            }
        }

        public Color TodayUnderlineBgColor
        {
            get
            {
                return _todayUnderlineBgColor;
            }

            set
            {
                _todayUnderlineBgColor = value;
                OnPropertyChanged("TodayUnderlineBgColor");
            }
        }

        public Color TomorrowUnderlineBgColor
        {
            get
            {
                return _tomorrowUnderlineBgColor;
            }

            set
            {
                _tomorrowUnderlineBgColor = value;
                OnPropertyChanged("TomorrowUnderlineBgColor");
            }
        }
        public Color NextDayUnderlineBgColor
        {
            get
            {
                return _nextDayUnderlineBgColor;
            }

            set
            {
                _nextDayUnderlineBgColor = value;
                OnPropertyChanged("NextDayUnderlineBgColor");
            }
        }
        #endregion
    }
}
