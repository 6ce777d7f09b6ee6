/*
 * Shows the user's notifications through a NotificationViewModel bound as the page's context, and
 * clears the "Notification" application property whenever the page is built. Taps on the list are
 * passed to the view model, and the back tap returns to the home page.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.Notification;
using FentaRia.SQLiteDB;

namespace FentaRia.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationPage : ContentPage
    {
        #region fields
        NotificationViewModel notificationViewModel;
        #endregion


        #region constructor
        public NotificationPage()
        {
            InitializeComponent();
            CustomControl.StatusBar.SetStatusBarStyle(this, UtilityClasses.StatusBarStyle.DarkText);
            Application.Current.Properties["Notification"] = "";
            notificationViewModel = new NotificationViewModel();
            // The view model is kept in a field so the selection handler can pass taps to the same
            // instance the page binds to.
            BindingContext = notificationViewModel;

        }
        #endregion


        #region event
        private async void Back_Tapped(object sender, EventArgs e)
        {
            try
            {
                // In an async void handler, an uncaught exception would reach the UI thread, so
                // failures are logged here.
                App.NavigateToHomePage();
            }
            catch (Exception ex)
            {
                Logger.TraceLog("NotificationPage Back pressed " + ex.Message);
            }
        }

        private async void notificationList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                UserNotification notification = e.CurrentSelection[0] as UserNotification;
                notificationViewModel.OnNotificationTapped(notification);
                // Clearing the selection lets the same notification be tapped again, because
                // SelectionChanged fires only when the selection changes.
                notificationList.SelectedItem = null;
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Notification Page " + ex.Message);
            }
        }


        #endregion
    }
}
