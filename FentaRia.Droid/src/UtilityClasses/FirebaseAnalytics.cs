/*
 * Sends analytics events to Firebase Analytics for shared code. Each event method puts its
 * arguments into a string dictionary under fixed key names and passes it with the event id to
 * SendEvent, which copies the pairs into an Android Bundle and logs the event. Failures are caught
 * at both levels and written through Logger.TraceLog, so callers get no exception from an event
 * method; TrackScreenView has no such guard.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using FentaRia.Interfaces;
using FentaRia.UtilityClasses;
using Firebase.Analytics;
using Xamarin.Forms;

using Console = System.Console;
using FIRAnalytics = Firebase.Analytics.FirebaseAnalytics;

[assembly: Dependency(typeof(FentaRia.Droid.UtilityClasses.FirebaseAnalytics))]
namespace FentaRia.Droid.UtilityClasses
{
    public class FirebaseAnalytics : IFirebaseAnalytics
    {
        public void AppOpenedEvent(string eventId, string CenterName, string CenterCode)
        {
            try
            {
                // Each key is a distinct constant, so Add cannot hit a duplicate; argument values
                // may be null, since Dictionary allows null values.
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                // SendEvent catches its own errors, so this outer catch only sees failures raised
                // while the dictionary is built.
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                Logger.TraceLog("FirebaseAnalytics -> AppOpenedEvent " + e.Message);
            }
        }

        public void AppointmentTypeChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                // The same two keys as AppOpenedEvent, plus the appointment type and its id.
                data.Add("AppointmentType", AppointmentType);
                data.Add("AppointmentTypeId", AppointmentTypeId);
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                Logger.TraceLog("FirebaseAnalytics -> AppointmentTypeChosenEvent " + e.Message);
            }
        }

        public void DoctorChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                data.Add("AppointmentType", AppointmentType);
                data.Add("AppointmentTypeId", AppointmentTypeId);
                // Builds on the four appointment keys with the doctor's name and id, six in all.
                data.Add("DoctorName", DoctorName);
                data.Add("DoctorId", DoctorId);
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                Logger.TraceLog("FirebaseAnalytics -> DoctorChosenEvent " + e.Message);
            }
        }

        public void TimeSlotChosenEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId, string TimeSlot)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                data.Add("AppointmentType", AppointmentType);
                data.Add("AppointmentTypeId", AppointmentTypeId);
                data.Add("DoctorName", DoctorName);
                data.Add("DoctorId", DoctorId);
                // Seven keys: the six from DoctorChosenEvent plus TimeSlot.
                data.Add("TimeSlot", TimeSlot);
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                Logger.TraceLog("FirebaseAnalytics -> TimeSlotChosenEvent " + e.Message);
            }
        }

        public void PatientDetailsEnteredEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId, string PatientDetails)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                data.Add("AppointmentType", AppointmentType);
                data.Add("AppointmentTypeId", AppointmentTypeId);
                data.Add("DoctorName", DoctorName);
                data.Add("DoctorId", DoctorId);
                // The same six base keys as TimeSlotChosenEvent, with PatientDetails as the
                // seventh in place of TimeSlot.
                data.Add("PatientDetails", PatientDetails);
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                Logger.TraceLog("FirebaseAnalytics -> PatientDetailsEnteredEvent " + e.Message);
            }
        }

        public void BookingConfirmedAndRescheduleEvent(string eventId, string CenterName, string CenterCode, string AppointmentType, string AppointmentTypeId, string DoctorName, string DoctorId)
        {
            try
            {
                Dictionary<string, string> data = new Dictionary<string, string>();
                data.Add("CenterName", CenterName);
                data.Add("CenterCode", CenterCode);
                data.Add("AppointmentType", AppointmentType);
                data.Add("AppointmentTypeId", AppointmentTypeId);
                data.Add("DoctorName", DoctorName);
                data.Add("DoctorId", DoctorId);
                // Sends the same six keys as DoctorChosenEvent under whatever eventId the caller
                // passes.
                SendEvent(eventId, data);
            }
            catch (Exception e)
            {
                // The log label reads BookingConfirmedEvent rather than this method's full name,
                // so search the logs for that text.
                Logger.TraceLog("FirebaseAnalytics -> BookingConfirmedEvent " + e.Message);
            }
        }

        public void TrackScreenView(string ScreenName, string ClassName)
        { 
            // Not wrapped in try, so any exception here reaches the caller; the screen is set with
            // MainActivity.Instance as the activity.
            FIRAnalytics.GetInstance(global::Android.App.Application.Context).SetCurrentScreen(MainActivity.Instance, ScreenName, ClassName);
        }

        public void SendEvent(string eventId, IDictionary<string, string> parameters)
        {
            try
            {
                var analytics = FIRAnalytics.GetInstance(global::Android.App.Application.Context);
                // A null dictionary logs the event with no parameters instead of an empty Bundle.
                if (parameters == null)
                {
                    analytics.LogEvent(eventId, null);
                    return;
                }

                var eventParams = new Bundle();
                // Every value goes in as a string; for DoctorChosenEvent the Bundle ends up with
                // six string entries.
                foreach (var param in parameters)
                {
                    eventParams.PutString(param.Key, param.Value);
                }
                analytics.LogEvent(eventId, eventParams);
            }
            catch (Exception e)
            {
                // Errors from getting the instance, filling the Bundle or logging are traced and
                // swallowed, so the event is dropped but the call returns normally.
                Logger.TraceLog("FirebaseAnalytics -> SendEvent " + e.Message);
            }
        }
    }
}
