/*
 * Sends a one-time check-in reminder for today's appointment, and wraps printed-text OCR.
 * CheckBeconasInNotiifcation reads appointments and saved notifications from the local database
 * and picks the first appointment dated today. It skips that appointment if a saved notification
 * for it is already marked sent; otherwise it schedules a local notification and saves the record
 * with IsSend set, which is what stops repeats on later calls. ImageOCR sends an image stream to
 * the Computer Vision service for English printed text and returns null instead of throwing when
 * offline or on failure.
 */
using FentaRia.Interfaces;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.SQLiteDB;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;
using Plugin.Connectivity;
using Plugin.LocalNotification;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace FentaRia.UtilityClasses
{
    public class BookingConfirmationComunication
    {
        INotificationManager notificationManager;
        int notificationNumber = 0;

        public static ObservableCollection<TimeSlotModel> TimeSlots { get; set; }

        /// <summary>
        /// Returns null in two cases: after showing a network alert when offline, or silently on
        /// any exception. Callers must treat null as no result. The first argument to
        /// RecognizePrintedTextInStreamAsync turns on orientation detection.
        /// </summary>
        public static async Task<OcrResult> ImageOCR(Stream url)
        {
            try
            {
                if (!CrossConnectivity.Current.IsConnected)
                {
                    await Application.Current.MainPage.DisplayAlert("Network error", "Please check your network connection and retry.", "OK");
                    return null;
                }
                else
                {
                    const string subscriptionKey = "YOUR_COMPUTER_VISION_KEY";
                    const string APIEndpoint = "https://vision.example/";
                    var client = new ComputerVisionClient(new ApiKeyServiceClientCredentials(subscriptionKey))
                    {
                        Endpoint = APIEndpoint
                    };
                    return await client.RecognizePrintedTextInStreamAsync(true, url, OcrLanguages.En);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static async Task CheckBeconasInNotiifcation()
        {
            try
            {
                var appointmentList = LocalDBManager<AppointmentDetails>.Instance.ReadListOfData();
                var userNotifications = LocalDBManager<UserNotification>.Instance.ReadListOfData();
                // Compares only the date parts, so an appointment at any time today matches; when
                // several match, only index 0 is used below.
                var isAppointmentAvailable = appointmentList.FindAll(x => x.dateTime.Date == DateTime.Now.Date);
                if (isAppointmentAvailable != null)
                {
                    if (isAppointmentAvailable.Count != 0)
                    {
                        var isNotificationInDB = userNotifications.Find(x => x.AppointmentId == isAppointmentAvailable[0].appointmentId);
                        if (isNotificationInDB != null)
                        {
                            // IsSend is stored as text. A value other than "true" or "false" makes
                            // Convert.ToBoolean throw; the outer catch swallows it, so no
                            // notification is shown for that appointment.
                            if (!string.IsNullOrEmpty(isNotificationInDB.IsSend) && Convert.ToBoolean(isNotificationInDB.IsSend))
                            {
                                return;
                            }
                        }
                        var beacon = isAppointmentAvailable[0];
                        UserNotification notification;
                        notification = new UserNotification
                        {
                            DateTime = DateTime.Now.AddSeconds(10).ToString(),
                            Description = "You are now at " + beacon.locationName + ". Click to check-in for your appointment. ",
                            NotificationType = (int)Enums.NotificationType.CheckInGo,
                            ReadUnreadStatus = "false",
                            Time = 6,
                            Title = "You have arrived. Check-in Now",
                            DoctorId = beacon.resourceId,
                            LocationId = beacon.locationId,
                            AppointmentId = beacon.appointmentId,
                            IsSend = "true",
                            appointmentDetailsModel = beacon,
                        };
                        // The device shows this 30 seconds after the call, while the saved
                        // record's DateTime is set 10 seconds ahead. ReturningData carries the
                        // record's NotificationID as text.
                        var request = new NotificationRequest
                        {
                            NotificationId = notification.NotificationID,
                            Title = "You have arrived. Check-in Now",
                            Description = "You are now at " + beacon.locationName + ". Click to check-in for your doctor appointment. ",
                            ReturningData = notification.NotificationID.ToString(),
                            Android = { AutoCancel = true, IconSmallName = { ResourceName = "iconnotification" }, IconLargeName = { ResourceName = "iconnotification" }, ChannelId = "Booking" },
                            Schedule = { NotifyTime = DateTime.Now.AddSeconds(30) }
                        };
                        NotificationCenter.Current.Show(request);
                        // Saved only after Show returns, so if Show throws nothing is recorded and
                        // the next call tries again.
                        LocalDBManager<UserNotification>.Instance.SaveData(notification);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        public static UserNotification SendSheduleNotifcation()
        {
            try
            {
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
