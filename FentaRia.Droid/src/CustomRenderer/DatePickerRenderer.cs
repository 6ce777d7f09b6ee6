/*
 * Shows a date picker in an Android dialog and reports the chosen date through the
 * DateSelectedCommand event. ShowDatePicker builds the dialog, seeds the picker from an optional
 * dd-MM-yyyy or dd/MM/yyyy string, caps it at today and returns at once with that starting date.
 * The save tap and the dismiss handler then raise the event, with null when the dialog closed
 * without a save.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;
using FentaRia.Droid;
using FentaRia.Interfaces;
using FentaRia.UtilityClasses;
using Java.Util;
using Xamarin.Forms;
using Calendar = Java.Util.Calendar;
using DatePicker = Android.Widget.DatePicker;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom renderer for date picker inside the droid platform
    /// </summary>
    public class DatePickerRenderer : FentaRia.Interfaces.IDatePicker
    {
        private Android.App.Dialog popupDialog;

        private DatePicker datePicker;

        /// <summary>
        /// Set only by the save tap; the dismiss handler reads it to choose between the picked date
        /// and null.
        /// </summary>
        private bool isDateSelected=false;

        /// <summary>
        /// Starting date when no string is passed is 1990 with today's month and day; the field
        /// also keeps the last date between calls.
        /// </summary>
        private DateTime dateTime = new DateTime(1990, System.DateTime.Today.Month, System.DateTime.Today.Day);
        /// <summary>
        /// the event for date selected
        /// </summary>
        public event DateSelectedCommandDelegate DateSelectedCommand;
        /// <summary>
        /// Shows the date picker
        /// </summary>
        /// <param name="dateSelected"></param>
        /// <returns>the datetime picked</returns>
        public async Task<DateTime> ShowDatePicker(string dateSelected)
        {
            // Cleared on each call so an earlier save does not make a later plain dismissal report
            // a date.
            isDateSelected = false;
            //Initialize the Dialog with the DateTimePicker layout resource
            popupDialog = new Android.App.Dialog(MainActivity.Instance);
            popupDialog.SetContentView(Resource.Layout.DateTimePicker);
            popupDialog.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
            popupDialog.SetCanceledOnTouchOutside(false);
            popupDialog.Show();
            // -2 is wrap-content for both width and height.
            popupDialog.Window.SetLayout(-2, -2);
            popupDialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);
            // Removing before adding keeps a single dismiss handler on the dialog.
            popupDialog.DismissEvent -= PopupDialog_DismissEvent;
            popupDialog.DismissEvent += PopupDialog_DismissEvent;
            if(!string.IsNullOrEmpty(dateSelected))
            {
                // For example "05-03-1990" takes the dash pattern and "05/03/1990" the slash one;
                // any other shape makes ParseExact throw.
                if (dateSelected.Contains("-"))
                {
                    dateTime = DateTime.ParseExact(dateSelected, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                }
                else
                {
                    dateTime = DateTime.ParseExact(dateSelected, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }               
            }
            datePicker = (DatePicker)popupDialog.FindViewById(Resource.Id.datePicker);
            datePicker.DateTime = dateTime;
            System.DateTime jan1970 = new System.DateTime(1970, 1, 1);
            // MaxDate is milliseconds from the Unix epoch to the start of today, so later dates
            // cannot be chosen.
            datePicker.MaxDate = (long)((System.DateTime.Now.Date) - jan1970).TotalMilliseconds;
            // Reads back the date the picker holds after seeding and capping, so the returned
            // value matches what it shows.
            dateTime = datePicker.DateTime;
            var yearField=(TextView)popupDialog.FindViewById(Resource.Id.DateTimePicker_txtSave);
            yearField.Typeface = Typeface.CreateFromAsset(MainActivity.Instance.Assets, "Poppins-Bold.ttf");

            yearField.Click += (b, e) =>
            {
                isDateSelected = true;
                popupDialog.Dismiss();
                dateTime = datePicker.DateTime;
                DateSelectedCommand.Invoke(dateTime);
            };
            // Returns the starting date at once; the user's choice arrives later through
            // DateSelectedCommand.
            return dateTime;
        }

        private void PopupDialog_DismissEvent(object sender, EventArgs e)
        {
            try
            {
                if (DateSelectedCommand != null)
                {
                    // Passing null tells the subscriber the dialog closed without a save tap.
                    if(isDateSelected)
                        DateSelectedCommand.Invoke(datePicker.DateTime);
                    else
                        DateSelectedCommand.Invoke(null);
                }

            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error DatePickerRenderer - PopupDialog_DismissEvent" + ex.Message.ToString());
            }
      }
    }
}
