/*
 * Shows the details of one appointment, upcoming or past, on a page built entirely in code. The
 * two-argument constructor makes the page its own binding context. It wraps the appointment in a
 * BookingSuccessViewModel, which supplies the date text and sharing, and a DoctorDetailsViewModel
 * for the practice, which holds the bookmark state. Bindings read Appointment directly or through
 * page properties that forward to these two models.
 */
using System;
using System.Linq;
using FentaRia.ViewModels.BookingAppointment;
using Xamarin.CommunityToolkit.UI.Views;
using FentaRia.Models;
using FentaRia.APIServices;
using FentaRia.ViewModels.DoctorDetails;
using FentaRia.ViewModels.Home;

using OpenNETCF.IoC;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.BookAppointment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UpcomingPastAppointmentDetails : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// InitializeComponent assigns these controls, so they stay null until a constructor has
        /// run.
        /// </summary>
        private ImageButton imgBtnBack;
        private Image btnBookmark;
        private ImageButton btnPhone;
        private ImageButton btnShare;
        private StackLayout stackTop;
        private Grid GridTopImageBk;
        private Label lblName;
        private Span lblAddress;

        /// <summary>
        /// Has no data context of its own; every binding path resolves only once a view model
        /// exposing Appointment is set as BindingContext.
        /// </summary>
        public UpcomingPastAppointmentDetails()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The page is then its own binding context: Appointment is the tapped appointment, and
        /// IsUpcoming shows the calendar, reschedule and separator only for an upcoming one. The
        /// share is the booking success page's, and the bookmark is the practice's, toggled as
        /// the centre's page toggles it, with the practice loaded on the first tap.
        /// </summary>
        public UpcomingPastAppointmentDetails(AppointmentModel appointment, bool isUpcoming) : this()
        {
            Appointment = appointment;
            IsUpcoming = isUpcoming;
            booking = new BookingSuccessViewModel(appointment);
            practice = new DoctorDetailsViewModel(appointment.MedicalCentreId, nameof(UpcomingPastAppointmentDetails));
            // Seeds the icon from regular-list membership, so it is correct before anything is
            // loaded.
            practice.imgMedicalCentreBookmarkImageSource = RegularPracticesCarouselViewModel.IsInRegularList(appointment.MedicalCentreId) ? "bookmark_filled.png" : "bookmark.png";
            // Relays the practice's icon change under this page's property name; without it, the
            // bound bookmark image would not refresh after a tap.
            practice.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(DoctorDetailsViewModel.imgMedicalCentreBookmarkImageSource)) OnPropertyChanged(nameof(ImgAppointmentBookmarkImageSource)); };
            // Set last: binding evaluation reads booking and practice through AppoDateTime and the
            // bookmark property, so both must already exist.
            BindingContext = this;
        }

        readonly BookingSuccessViewModel booking;
        readonly DoctorDetailsViewModel practice;

        public AppointmentModel Appointment { get; }

        public bool IsUpcoming { get; }

        /// <summary>
        /// IsUpcoming never changes after construction, so this title needs no change notification.
        /// </summary>
        public string AppointmentTitle => IsUpcoming ? "Upcoming Appointment" : "Past Appointment";

        /// <summary>
        /// A doctor counts only with a positive id, as the booking success page decides it.
        /// </summary>
        public bool IsDoctorNameVisible => Appointment.DoctorId > 0;

        public string AppoDateTime => booking.AppointmentDate;

        public ImageSource ImgAppointmentBookmarkImageSource => practice.imgMedicalCentreBookmarkImageSource;

        /// <summary>
        /// Each read creates a new Command, but the binding reads it only when the context is set.
        /// </summary>
        public System.Windows.Input.ICommand BookmarkTappedCommand => new Command(async () =>
        {
            // Fetches the practice only while locationData is still null. Later taps reuse it, and
            // the fetch finishes before the bookmark command runs.
            practice.locationData ??= await LocationService.Instance.GetLocationById(Appointment.MedicalCentreId);
            practice.MedicalCentreBookmarkCommand.Execute(null);
        });

        public System.Windows.Input.ICommand ShareTappedCommand => booking.ShareCommand;

        /// <summary>
        /// Builds the page in code; name and address taps share BtnLocationCommand, and calendar,
        /// reschedule and separator show only when IsUpcoming.
        /// </summary>
        private void InitializeComponent()
        {
            var locationImage = new Image { Aspect = Aspect.AspectFill };
            locationImage.SetBinding(Image.SourceProperty, "Appointment.LocationImage");

            imgBtnBack = new ImageButton();
            imgBtnBack.Clicked += async (s, e) =>
            {
                if (Navigation.ModalStack.Contains(this))
                    await Navigation.PopModalAsync();
                else
                    await Navigation.PopAsync();
            };

            btnBookmark = new Image();
            btnBookmark.SetBinding(Image.SourceProperty, "ImgAppointmentBookmarkImageSource");
            var bookmarkTap = new TapGestureRecognizer();
            bookmarkTap.SetBinding(TapGestureRecognizer.CommandProperty, "BookmarkTappedCommand");
            btnBookmark.GestureRecognizers.Add(bookmarkTap);

            btnPhone = new ImageButton();
            btnPhone.SetBinding(ImageButton.CommandProperty, "Appointment.BtnCallAppointmentCommand");

            btnShare = new ImageButton();
            btnShare.SetBinding(ImageButton.CommandProperty, "ShareTappedCommand");

            stackTop = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { imgBtnBack, btnBookmark, btnPhone, btnShare }
            };

            GridTopImageBk = new Grid
            {
                Children = { locationImage, stackTop }
            };

            lblName = new Label();
            lblName.SetBinding(Label.TextProperty, "Appointment.MedicalCentreName");
            var nameTap = new TapGestureRecognizer();
            nameTap.SetBinding(TapGestureRecognizer.CommandProperty, "Appointment.BtnLocationCommand");
            lblName.GestureRecognizers.Add(nameTap);

            lblAddress = new Span();
            lblAddress.SetBinding(Span.TextProperty, "Appointment.MedicalCentreAddress");
            var addressTap = new TapGestureRecognizer();
            addressTap.SetBinding(TapGestureRecognizer.CommandProperty, "Appointment.BtnLocationCommand");
            lblAddress.GestureRecognizers.Add(addressTap);
            var addressLabel = new Label
            {
                FormattedText = new FormattedString { Spans = { lblAddress } }
            };

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, "AppointmentTitle");

            var doctorNameLabel = new Label();
            doctorNameLabel.SetBinding(VisualElement.IsVisibleProperty, "IsDoctorNameVisible");
            doctorNameLabel.SetBinding(Label.TextProperty, "Appointment.DoctorName");

            var patientNameLabel = new Label();
            patientNameLabel.SetBinding(Label.TextProperty, "Appointment.PatientName");

            var dateTimeLabel = new Label();
            dateTimeLabel.SetBinding(Label.TextProperty, "AppoDateTime");

            var durationLabel = new Label();
            durationLabel.SetBinding(Label.TextProperty, "Appointment.AppointmentDuration");

            var typeLabel = new Label();
            typeLabel.SetBinding(Label.TextProperty, "Appointment.AppointmentType");

            var calendarButton = new ImageButton();
            calendarButton.SetBinding(ImageButton.CommandProperty, "Appointment.AddToCalendarCommand");
            var calendarLabel = new Label();
            var calendarTap = new TapGestureRecognizer();
            calendarTap.SetBinding(TapGestureRecognizer.CommandProperty, "Appointment.AddToCalendarCommand");
            calendarLabel.GestureRecognizers.Add(calendarTap);
            var calendarStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = { calendarButton, calendarLabel }
            };
            calendarStack.SetBinding(VisualElement.IsVisibleProperty, "IsUpcoming");

            var rescheduleButton = new Button();
            rescheduleButton.SetBinding(VisualElement.IsVisibleProperty, "IsUpcoming");
            rescheduleButton.SetBinding(Button.CommandProperty, "Appointment.ResheduleCommand");

            var bottomSeparator = new BoxView { HeightRequest = 1 };
            bottomSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsUpcoming");

            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        GridTopImageBk,
                        lblName,
                        addressLabel,
                        titleLabel,
                        doctorNameLabel,
                        patientNameLabel,
                        dateTimeLabel,
                        durationLabel,
                        typeLabel,
                        calendarStack,
                        rescheduleButton,
                        bottomSeparator
                    }
                }
            };
        }
    }
}
