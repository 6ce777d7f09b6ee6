/*
 * Backs the detail view of one UserNotification, which every command reads. Closing returns to a
 * fresh notification list. Requesting a callback toggles a locally stored ScheduleCall for the
 * notification's doctor, location and appointment. Checking in posts the appointment to the
 * booking service. CheckIsAllowToCheckIn asks the same service whether check-in is allowed and
 * drives the paired check-in flags; both service calls share one recovery path, where a null
 * response under an unauthorised token leads to revalidation and a single retry.
 */
using FentaRia.APIServices;
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.Views.Notifications;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.ViewModels.Notification
{
    public class NotificationDetailsViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once by the constructor and read by every command and by CheckIsAllowToCheckIn, so
        /// it must be non-null before any of them runs.
        /// </summary>
        UserNotification userNotification;

        public NotificationDetailsViewModel(UserNotification userNotification)
        {
            this.userNotification = userNotification;
        }

        /// <summary>
        /// Each read builds a new Command; assigning a new NavigationPage to MainPage discards the
        /// current navigation stack instead of popping back.
        /// </summary>
        public ICommand CrossTappedCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        Application.Current.MainPage = new NavigationPage(new NotificationPage());
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        public ICommand RequestCallbackCommand
        {
            get
            {
                return new Command(() =>
                {
                    try
                    {
                        ScheduleCall scheduleCall = new ScheduleCall();
                        // The instance created above only serves to call the lookup; its result,
                        // possibly null, replaces it.
                        scheduleCall = scheduleCall.GetScheduleCall(userNotification.DoctorId, userNotification.LocationId, userNotification.AppointmentId);                     

                        // Works as a toggle: with no stored callback one is added, otherwise the
                        // existing one is deleted by its CallId, and both branches then return to
                        // the notification list.
                        if (scheduleCall == null)
                        {
                            // CallDate comes from DateTime.Now.ToString(), so its format follows
                            // the device culture; DoctorID and DoctorId both get the
                            // notification's doctor.
                            var _scheduleCall = new ScheduleCall
                            {
                                AppointmentID = userNotification.AppointmentId,
                                CallDate = DateTime.Now.ToString(),
                                DoctorID = userNotification.DoctorId,
                                LocationId = userNotification.LocationId,
                                NotificationId = userNotification.NotificationID,
                                UserId = userNotification.UserId,
                                DoctorId = userNotification.DoctorId
                            };
                            _scheduleCall.AddScheduleCall(_scheduleCall);
                            Application.Current.MainPage = new NavigationPage(new NotificationPage());
                        }
                        else
                        {
                            scheduleCall.DeleteScheduleCall(scheduleCall.CallId);
                            Application.Current.MainPage = new NavigationPage(new NotificationPage());
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        public ICommand CheckInTappedCommand
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        var request = new CheckInAppointmentRequestModel();
                        // The null-conditional leaves mobile null when the notification has no
                        // appointment details, instead of throwing.
                        request.mobile = userNotification.appointmentDetailsModel?.phone;
                        request.appointmentID = userNotification.AppointmentId;
                        request.locationID = userNotification.LocationId;
                        var responseData = await BookingService.Instance.CheckInAppointment(request);
                        // A null response with the unauthorised flag set counts as an expired
                        // token: if silent revalidation fails, ValidateUser runs and the command
                        // stops; otherwise the request is sent once more, and a second null falls
                        // through to the error popup.
                        if (responseData == null && Settings.isAPITokenUnAuthorised)
                        {
                            if (await Settings.Instance.ValidateUserWhenUnAuthorised() == false)
                            {
                                await Settings.Instance.ValidateUser();
                                return;
                            }
                            responseData = await BookingService.Instance.CheckInAppointment(request);
                        }

                        if (responseData != null)
                        {
                            await Application.Current.MainPage.DisplayAlert(responseData.Message, "Check In Successfully", "OK");
                        }
                        else
                        {
                            await Application.Current.MainPage.Navigation.PushPopupAsync(new Views.PopupPages.ErrorAlertPopup(string.Empty));
                        }
                    }
                    catch (Exception ex)
                    {
                        await Application.Current.MainPage.Navigation.PushPopupAsync(new Views.PopupPages.ErrorAlertPopup(string.Empty));
                        Logger.TraceLog(ex.Message);
                    }
                });
            }
        }

        bool _isCheckInDisabled;
        bool _isCheckInEnabled = true;

        /// <summary>
        /// Uses the same revalidation and single retry as CheckInTappedCommand; being async void it
        /// cannot be awaited, so the flags change some time after the call returns.
        /// </summary>
        public async void CheckIsAllowToCheckIn()
        {
            var responseData = await BookingService.Instance.IsAllowCheckInAppointment(userNotification.AppointmentId, userNotification.LocationId);
            if (responseData == null && Settings.isAPITokenUnAuthorised)
            {
                if (await Settings.Instance.ValidateUserWhenUnAuthorised() == false)
                {
                    await Settings.Instance.ValidateUser();
                    return;
                }
                responseData = await BookingService.Instance.IsAllowCheckInAppointment(userNotification.AppointmentId, userNotification.LocationId);
            }

            if (responseData != null)
            {
                IsCheckInEnabled = responseData.Data.allowCheckIn;
            }
            else
            {
                await Application.Current.MainPage.Navigation.PushPopupAsync(new Views.PopupPages.ErrorAlertPopup(string.Empty));
            }
        }

        public bool IsCheckInEnabled
        {
            get
            {
                return _isCheckInEnabled;
            }
            // Also sets IsCheckInDisabled to the opposite value, keeping the pair complementary;
            // notification fires even for an unchanged value.
            set
            {
                _isCheckInEnabled = value;
                IsCheckInDisabled = !value;
                OnPropertyChanged(nameof(IsCheckInEnabled));
            }
        }

        public bool IsCheckInDisabled
        {
            get
            {
                return _isCheckInDisabled;
            }
            set
            {
                _isCheckInDisabled = value;
                OnPropertyChanged(nameof(IsCheckInDisabled));
            }
        }
    }
}
