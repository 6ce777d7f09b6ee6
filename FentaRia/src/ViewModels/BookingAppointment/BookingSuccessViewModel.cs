/*
 * Backs the confirmation screen shown after an appointment is booked. One of two constructors
 * copies the appointment's time, type, centre, address, coordinates, photo, doctor and patient
 * into bindable properties, from either the booking flow or an existing appointment. The commands
 * then work from those copied values to share a message, open a map, add a calendar entry, or pop
 * modal pages back to the appointments tab. Only the phone command goes back to the stored source
 * object.
 */
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Essentials;
using FentaRia.Models;
using FentaRia.Services;
using FentaRia.Views.PopupPages;
using FentaRia.UtilityClasses;

namespace FentaRia.ViewModels.BookingAppointment
{
    public class BookingSuccessViewModel : BaseViewModel
    {
        /// <summary>
        /// There are multiple places where booking is done
        /// If booking is done via book appointment page then bookAppointmentViewModel is an instance
        /// If booking is done via appointment details page then upcomingAppointmentsModel is an instance        
        /// </summary>
        private readonly BookAppointmentViewModel bookAppointmentViewModel;
        /// <summary>
        /// Each data constructor sets exactly one of these two; the parameterless constructor sets
        /// neither, so PhoneCommand then shows nothing.
        /// </summary>
        private readonly AppointmentModel upcomingAppointmentsModel;

        /// <summary>
        /// Each read of a command property builds a new Command. The popup gets the centre name and
        /// phone, plus the full location data on the booking path, while an existing appointment
        /// passes null for it.
        /// </summary>
        public ICommand PhoneCommand => new Command(async (obj) =>
        {
            try
            {
                // The booking-flow source is checked first, so it wins whenever it is set.
                if (bookAppointmentViewModel != null)
                {
                    await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(bookAppointmentViewModel.locationData.name, string.Empty, bookAppointmentViewModel.locationData.phone, bookAppointmentViewModel.locationData));
                    return;
                }

                if (upcomingAppointmentsModel != null)
                {
                    await PopupNavigation.Instance.PushAsync(new CustomDisplayActionSheetPopup(upcomingAppointmentsModel.MedicalCentreName, string.Empty, upcomingAppointmentsModel.PhoneNumber, null));
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any failure while opening the popup is logged and not rethrown.
                Logger.TraceLog("AppointmentDetailsPage-BtnCall_Clicked" + ex.Message);
            }

        });

        public ICommand ShareCommand => new Command(async (obj) =>
        {
            string shareMessage = "";
            // A patient name containing "Myself" switches to second-person wording; any other name
            // is placed into the sentence.
            if (PatientName.Contains("Myself"))
                shareMessage = "Hey, your appointment is booked at " + MedicalCenterName + ", on " + AppointmentDate + " Link to view booking details .";
            else
                shareMessage = "Hey, " + PatientName + " appointment is booked at " + MedicalCenterName + ", on " + AppointmentDate + " Link to view booking details.\n" + SettingsImplementation.AppDynamicLink;

            ShareTextRequest shareTextRequest = new ShareTextRequest();
            shareTextRequest.Title = MedicalCenterName;
            // The text finally sent appends the app link with a query that differs between Android
            // and the other platforms.
            shareTextRequest.Text = Device.RuntimePlatform == "Android" ? shareMessage + "\n" + SettingsImplementation.AppDynamicLink + "?" + 123.ToString()+ "/2" : shareMessage + "\n" + SettingsImplementation.AppDynamicLink + "?LocationID=" + 123.ToString() + "2"; ;
            await Share.RequestAsync(shareTextRequest);
        });

        public ICommand MapCommand => new Command(async (obj) =>
        {
            // Uses the coordinates set in a constructor, whose latitude is never positive.
            Location location = new Location(Lat, Lon);
            var options = new MapLaunchOptions { Name = MedicalCenterName };
            await Map.OpenAsync(location, options);
        });

        public ICommand AddtoCalenderCommand => new Command(async (obj) =>
        {
            try
            {
                // A fresh AppointmentModel is built from the displayed values, with Day taken from
                // the weekday of AppointmentDateTime, and that model performs the calendar insert
                // itself.
                var appointmentModel = new AppointmentModel { AppointmentType = AppointmentType,
                MedicalCentreName = MedicalCenterName, MedicalCentreAddress = MedicalCenterAddress,
                Day = AppointmentDateTime.DayOfWeek.ToString(), DateTime = AppointmentDateTime,
                PatientName = PatientName, DoctorName = DoctorName };
                await appointmentModel.ExecuteAddToCalendarCommand();

            }
            catch (Exception ex)
            {
                // Calendar failures are logged and not rethrown.
                Logger.TraceLog("Booking success view model AddtoCalenderCommand "+ex.Message);
            }
        });
        public ICommand BookingSucessCommand => new Command(async (obj) =>
        {
            try
            {
                // Modal pages are popped from the top until the stack is empty or its top is the
                // upcoming-and-past appointments tabbed page. Only the first pop is animated. For
                // a stack ending tabbed page, details page, success page, the success page pops
                // with animation, the details page pops without it, and the loop stops at the
                // tabbed page.
                bool animate = true;
                while (true)
                {
                    var page = Application.Current.MainPage.Navigation.ModalStack.LastOrDefault();
                    if (page == null || page is FentaRia.Views.Home.UpcomingAndPastAppointmentsTabbedPage)
                    {
                        break;
                    }
                    await Application.Current.MainPage.Navigation.PopModalAsync(animate);
                    animate = false;
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Booking success view model BookingSucessCommand " + ex.Message);
            }
        });
        public string MobileNumber { get; set; }
        public double Lat { get; set; }
        public double Lon { get; set; }

        string _photoData;
        public string PhotoData
        {
            get => _photoData;
            set
            {
                _photoData = value;
                // Also raises a change for Image, because Image is computed from this value.
                OnPropertyChanged("photoData");
                OnPropertyChanged("Image");
            }
        }
        private ImageSource image = "DefaultMedicalCentre.png";
        public ImageSource Image
        {
            get
            {
                // With photo data present, the Base64 string is decoded into a stream-backed
                // source on every read; otherwise the bundled default image is returned. Text that
                // is not valid Base64 makes Convert.FromBase64String throw here.
                if (!String.IsNullOrEmpty(PhotoData))
                {
                    image = ImageSource.FromStream(() => new System.IO.MemoryStream(Convert.FromBase64String(PhotoData)));
                }
                return image;
            }
        }

        string _MedicalCenterName;
        public string MedicalCenterName
        {
            get => _MedicalCenterName;
            set
            {
                _MedicalCenterName = value;
                OnPropertyChanged("MedicalCenterName");
            }
        }

        bool _IsDoctor;
        public bool IsDoctor
        {
            get => _IsDoctor;
            set
            {
                _IsDoctor = value;
                OnPropertyChanged("IsDoctor");
            }
        }

        string _MedicalCenterAddress;
        public string MedicalCenterAddress
        {
            get => _MedicalCenterAddress;
            set
            {
                _MedicalCenterAddress = value;
                OnPropertyChanged("MedicalCenterAddress");
            }
        }

        string _DoctorName;
        public string DoctorName
        {
            get => _DoctorName;
            set
            {
                _DoctorName = value;
                OnPropertyChanged("DoctorName");
            }
        }

        string _AppointmentDate;
        public string AppointmentDate
        {
            get => _AppointmentDate;
            set
            {
                _AppointmentDate = value;
                OnPropertyChanged("AppointmentDate");
            }
        }

        string _PatientName;
        public string PatientName
        {
            get => _PatientName;
            set
            {
                _PatientName = value;
                OnPropertyChanged("PatientName");
            }
        }
        /// <summary>
        /// Set once by a constructor and raises no change notification; AppointmentDate and the
        /// calendar command are both derived from it.
        /// </summary>
        public DateTime AppointmentDateTime { get; set; }

        string _AppointmentType;
        public string AppointmentType
        {
            get => _AppointmentType;
            set
            {
                _AppointmentType = value;
                OnPropertyChanged("AppointmentType");
            }
        }

        /// <summary>
        /// Reads selectedAppointmentType and locationData without null checks, so both must be set
        /// on the booking view model.
        /// </summary>
        public BookingSuccessViewModel(BookAppointmentViewModel bookAppointmentViewModel)
        {
            this.bookAppointmentViewModel = bookAppointmentViewModel;
            this.AppointmentDateTime = bookAppointmentViewModel.AppointmentDateTime;
            this.AppointmentType = bookAppointmentViewModel.selectedAppointmentType.Title;
            // Produces the abbreviated weekday, a comma, the day number, the suffix from
            // GetDateSuffix, then the full month, a two-digit year, a dash and the 12-hour time
            // with its AM/PM marker.
            this.AppointmentDate = this.AppointmentDateTime.ToString("ddd, d") + CommonServices.GetDateSuffix(this.AppointmentDateTime.Day) + this.AppointmentDateTime.ToString(" MMMM yy - h:mmtt");
            // The address is joined as street, space, suburb, comma, state, space, postcode.
            this.MedicalCenterAddress = bookAppointmentViewModel.locationData.address + " " + bookAppointmentViewModel.locationData.suburb + ", " + bookAppointmentViewModel.locationData.state + " " + bookAppointmentViewModel.locationData.postcode;
            this.MedicalCenterName = bookAppointmentViewModel.locationData.name;
            this.PhotoData = bookAppointmentViewModel.locationData.photoData;

            // Latitude is made non-positive: a stored 33.9 becomes -33.9, a stored -33.9 is kept,
            // and 0 stays zero.
            if (bookAppointmentViewModel.locationData.latitude < 0)
                this.Lat = bookAppointmentViewModel.locationData.latitude;
            else
                this.Lat = -1 * bookAppointmentViewModel.locationData.latitude;

            this.Lon = bookAppointmentViewModel.locationData.longitude;


            // A doctor counts as chosen only when one is selected and its DoctorID is above zero;
            // otherwise IsDoctor is false and the name shows placeholder text.
            if (bookAppointmentViewModel.SelectedDoctor != null && bookAppointmentViewModel.SelectedDoctor.DoctorID > 0)
            {
                this.IsDoctor = true;
                this.DoctorName = bookAppointmentViewModel.SelectedDoctor.DoctorName;
            }
            else
            {
                this.IsDoctor = false;
                this.DoctorName = "to be advised";
            }

            // With no relative selected, the booking is for the signed-in user. Their first and
            // last names are joined with a space, or the name is left empty when no user is
            // returned.
            if (bookAppointmentViewModel.AppointmentBookedFor == null)
            {
                string userName = "";
                if (APIServices.UserService.Instance.GetUser() != null)
                    userName = APIServices.UserService.Instance.GetUser().firstName + " " + APIServices.UserService.Instance.GetUser().lastName;

                this.PatientName = userName;
            }
            else
                this.PatientName = bookAppointmentViewModel.AppointmentBookedFor.RelativeName;
        }

        /// <summary>
        /// Takes an existing appointment; on this path IsDoctor is always true, whatever DoctorName
        /// holds.
        /// </summary>
        public BookingSuccessViewModel(AppointmentModel upcomingAppointmentsModel)
        {
            this.upcomingAppointmentsModel = upcomingAppointmentsModel;
            this.AppointmentDateTime = upcomingAppointmentsModel.DateTime;
            this.AppointmentType = upcomingAppointmentsModel.AppointmentType;
            this.AppointmentDate = this.AppointmentDateTime.ToString("ddd, d") + CommonServices.GetDateSuffix(this.AppointmentDateTime.Day) + this.AppointmentDateTime.ToString(" MMMM yy - h:mmtt");

            // Same address layout as the booking constructor.
            this.MedicalCenterAddress = upcomingAppointmentsModel.MedicalCentreAddress + " " + upcomingAppointmentsModel.suburb + ", " + upcomingAppointmentsModel.state + " " + upcomingAppointmentsModel.postCode;
            this.MedicalCenterName = upcomingAppointmentsModel.MedicalCentreName;

            // As in the booking constructor, the latitude is forced to be non-positive.
            this.Lat = upcomingAppointmentsModel.Latitude < 0 ? upcomingAppointmentsModel.Latitude : -1* upcomingAppointmentsModel.Latitude;
            this.Lon = upcomingAppointmentsModel.Longitude;
            this.IsDoctor = true;
            this.PhotoData = upcomingAppointmentsModel.LocationPhoto;
            this.DoctorName = upcomingAppointmentsModel.DoctorName;
            this.PatientName = upcomingAppointmentsModel.PatientName;
        }

        /// <summary>
        /// Leaves every value at its default and sets neither source object.
        /// </summary>
        public BookingSuccessViewModel()
        {

        }

    }
}
