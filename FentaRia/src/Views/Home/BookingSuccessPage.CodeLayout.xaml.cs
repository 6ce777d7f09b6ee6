/*
 * Builds the booking confirmation screen in code as a scrolling vertical stack: a header grid with
 * an image and close, phone and share buttons, then clinic name and address, doctor, patient, date
 * and type labels, and calendar and completion buttons. Every control binds by property name to a
 * BookingSuccessViewModel that the constructor assigns after the layout exists. The close button
 * and completion button run the same command, and tapping the clinic name or address runs the map
 * command.
 */
using FentaRia.CustomControl;
using FentaRia.Helpers;
using FentaRia.Service.Booking.Models;
using FentaRia.ViewModels;
using FentaRia.ViewModels.BookingAppointment;
using FentaRia.Views.Booking;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookingSuccessPage : ContentPage
    {
        public BookingSuccessPage()
        {
            // BuildLayout assigns Content after this call, so the code-built tree is what the page
            // shows.
            InitializeComponent();
            BuildLayout();
            // Bindings made in BuildLayout have no source until this line, and they resolve once
            // the context flows down to the child controls.
            BindingContext = new BookingSuccessViewModel();
        }

        private void BuildLayout()
        {
            imgName = new Image();
            // nameof keeps each binding path checked against the view model at compile time.
            imgName.SetBinding(Image.SourceProperty, nameof(BookingSuccessViewModel.Image));

            var closeButton = new ImageButton { HorizontalOptions = LayoutOptions.Start, VerticalOptions = LayoutOptions.Start };
            closeButton.SetBinding(ImageButton.CommandProperty, nameof(BookingSuccessViewModel.BookingSucessCommand));

            var phoneButton = new ImageButton { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.Start };
            phoneButton.SetBinding(ImageButton.CommandProperty, nameof(BookingSuccessViewModel.PhoneCommand));

            var shareButton = new ImageButton { HorizontalOptions = LayoutOptions.End, VerticalOptions = LayoutOptions.End };
            shareButton.SetBinding(ImageButton.CommandProperty, nameof(BookingSuccessViewModel.ShareCommand));

            // With no row or column definitions, every child sits in the same single cell. The
            // image is added first so it is drawn behind the buttons, which are pinned by their
            // layout options: close at top-left, phone at top-right and share at bottom-right.
            GridTopImageBk = new Grid();
            GridTopImageBk.Children.Add(imgName);
            GridTopImageBk.Children.Add(closeButton);
            GridTopImageBk.Children.Add(phoneButton);
            GridTopImageBk.Children.Add(shareButton);

            lblName = new Label { FontAttributes = FontAttributes.Bold };
            lblName.SetBinding(Label.TextProperty, nameof(BookingSuccessViewModel.MedicalCenterName));
            var nameMapTap = new TapGestureRecognizer();
            nameMapTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(BookingSuccessViewModel.MapCommand));
            lblName.GestureRecognizers.Add(nameMapTap);

            lblAddress = new Span();
            lblAddress.SetBinding(Span.TextProperty, nameof(BookingSuccessViewModel.MedicalCenterAddress));
            // A Span is not a view and cannot take gestures, so the tap recognizer goes on the
            // label that wraps it.
            var addressLabel = new Label { FormattedText = new FormattedString { Spans = { lblAddress } } };
            var addressMapTap = new TapGestureRecognizer();
            addressMapTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(BookingSuccessViewModel.MapCommand));
            addressLabel.GestureRecognizers.Add(addressMapTap);

            var doctorLabel = new Label();
            doctorLabel.SetBinding(Label.TextProperty, nameof(BookingSuccessViewModel.DoctorName));

            var patientLabel = new Label();
            patientLabel.SetBinding(Label.TextProperty, nameof(BookingSuccessViewModel.PatientName));

            var dateLabel = new Label();
            dateLabel.SetBinding(Label.TextProperty, nameof(BookingSuccessViewModel.AppointmentDate));

            var typeLabel = new Label();
            typeLabel.SetBinding(Label.TextProperty, nameof(BookingSuccessViewModel.AppointmentType));

            var calendarButton = new Button();
            calendarButton.SetBinding(Button.CommandProperty, nameof(BookingSuccessViewModel.AddtoCalenderCommand));

            btnCompleted = new CustomButton();
            // This is the same command as the close button, so both ways of leaving the page take
            // one path.
            btnCompleted.SetBinding(Button.CommandProperty, nameof(BookingSuccessViewModel.BookingSucessCommand));

            // Children are shown top to bottom in the order listed.
            Content = new ScrollView
            {
                Content = new StackLayout
                {
                    Children =
                    {
                        GridTopImageBk,
                        lblName,
                        addressLabel,
                        doctorLabel,
                        patientLabel,
                        dateLabel,
                        typeLabel,
                        calendarButton,
                        btnCompleted
                    }
                }
            };
        }
    }
}
