/*
 * Shows a confirmation popup after a call back is booked. The constructor that takes a practice
 * name and TimeSlots fills the message, day and time labels from those values. The Okay handler
 * closes the popup and then returns to the home page.
 */
using FentaRia.Views.Home;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;


namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CallBackSucessPopup : PopupPage
    {
        public CallBackSucessPopup()
        {
            InitializeComponent();
        }

        public CallBackSucessPopup(string medicalPracticeName, TimeSlots timeSlots)
        {
            InitializeComponent();

            txtMessage.Text = "You will receive a call back from " + medicalPracticeName;

            // Day 0 to 2 map to fixed labels; any other value leaves txtDay unchanged. For
            // example, day 1 gives "Tomorrow".
            if (timeSlots.day == 0)
            {
                txtDay.Text = "Today";
            }

            if (timeSlots.day == 1)
            {
                txtDay.Text = "Tomorrow";
            }

            if (timeSlots.day == 2)
            {
                txtDay.Text = "Day after Tomorrow";
            }

            // Slots 1 to 4 map to fixed time ranges, so slot 3 shows "1pm - 4pm"; any other value
            // leaves txtTime unchanged.
            if (timeSlots.SelctedSlot == 1)
            {
                txtTime.Text = "9am - 11am ";
            }

            if (timeSlots.SelctedSlot == 2)
            {
                txtTime.Text = "11am - 1pm ";
            }

            if (timeSlots.SelctedSlot == 3)
            {
                txtTime.Text = "1pm - 4pm ";
            }

            if (timeSlots.SelctedSlot == 4)
            {
                txtTime.Text = "4pm - 7pm ";
            }
        }

        async void OkayButtonClicked(object sender, EventArgs e)
        {
            // The popup is awaited off the stack before home navigation starts.
            await PopupNavigation.Instance.PopAsync(true);
            App.NavigateToHomePage();
        }
    }
}
