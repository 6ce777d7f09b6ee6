/*
 * Binds this page's controls to a DoctorDetailsViewModel by property name, so values and commands
 * are resolved against whatever BindingContext the page is given at runtime. The constructor loads
 * the XAML and then applies the bindings. OnAppearing reads that context back as a
 * DoctorDetailsViewModel.
 */
using System;
using FentaRia.Models;
using FentaRia.ViewModels.Common;
using FentaRia.ViewModels.DoctorDetails;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    public partial class RequestCallBackPage : ContentPage
    {
        #region Private Members
        /// <summary>
        /// Static, so one value is shared by every instance of the page.
        /// </summary>
        private static double prevoiusOpacity = 1;
        #endregion

        #region Default Constructor
        public RequestCallBackPage()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named controls only exist once the XAML
            // is loaded.
            ApplyBindings();
        }
        #endregion

        #region Bindings
        private void ApplyBindings()
        {
            // nameof keeps each binding path in step with a renamed view-model property, but the
            // path is still only resolved at runtime.
            lblMedicalPracticeName.SetBinding(Label.TextProperty, nameof(DoctorDetailsViewModel.lblMedicalPracticeNameText));

            // The map image and the address span below bind the same command, so tapping either
            // one behaves the same.
            var mapTap = new TapGestureRecognizer();
            mapTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DoctorDetailsViewModel.ImgMap_Tapped));
            imgMap.GestureRecognizers.Add(mapTap);

            lblMedicalPracticeAddress.SetBinding(Span.TextProperty, nameof(DoctorDetailsViewModel.lblMedicalPracticeAddressText));

            var addressTap = new TapGestureRecognizer();
            addressTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DoctorDetailsViewModel.ImgMap_Tapped));
            lblMedicalPracticeAddress.GestureRecognizers.Add(addressTap);

            lblCurrentStatus.SetBinding(Label.TextProperty, nameof(DoctorDetailsViewModel.lblCurrentStatusText));
            // Text and colour are bound separately, so the view model has to raise change
            // notifications for both.
            lblCurrentStatus.SetBinding(Label.TextColorProperty, nameof(DoctorDetailsViewModel.lblCurrentStatusTextColor));

            lblNextStatus.SetBinding(Label.TextProperty, nameof(DoctorDetailsViewModel.lblNextStatusText));
            lblNextStatus.SetBinding(Label.TextColorProperty, nameof(DoctorDetailsViewModel.lblNextStatusTextColor));

            imgBtnMoreInfo.SetBinding(Button.CommandProperty, nameof(DoctorDetailsViewModel.ImgBtnMoreInfo_Clicked));

            imgBtnBack.SetBinding(ImageButton.CommandProperty, nameof(DoctorDetailsViewModel.BackBtn_Tapped));

            // The bookmark is bound as an Image source, so its tap has to come from a gesture
            // recognizer rather than a Command property.
            btnBookmark.SetBinding(Image.SourceProperty, nameof(DoctorDetailsViewModel.imgMedicalCentreBookmarkImageSource));

            var bookmarkTap = new TapGestureRecognizer();
            bookmarkTap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(DoctorDetailsViewModel.MedicalCentreBookmark_Command));
            btnBookmark.GestureRecognizers.Add(bookmarkTap);

            btnPhone.SetBinding(ImageButton.CommandProperty, nameof(DoctorDetailsViewModel.BtnPhone_Clicked));

            btnShare.SetBinding(ImageButton.CommandProperty, nameof(DoctorDetailsViewModel.BtnShare_Clicked));

            // A second back button uses the same command as imgBtnBack.
            imgBtnBack1.SetBinding(ImageButton.CommandProperty, nameof(DoctorDetailsViewModel.BackBtn_Tapped));

            lblStatusBarHeader.SetBinding(Label.TextProperty, nameof(DoctorDetailsViewModel.lblStatusBarHeaderText));
        }
        #endregion

        #region BindingContext Change(Receiver)
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The cast throws if BindingContext is set to some other type.
            DoctorDetailsViewModel reviewInformationViewModel = (DoctorDetailsViewModel)this.BindingContext;
        }
        #endregion
    }
}
