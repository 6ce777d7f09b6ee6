/*
 * Shows locally stored notifications as a bindable list, newest first, and keeps the unread count
 * and visibility flags in step with it. The constructor checks for internet and then for login.
 * Only when both pass does it create the collection, load it and create the delete and tap
 * commands. Otherwise it shows a popup and the empty state, and those two commands stay null.
 * Tapping a notification marks it read, saves it and may open a detail page. Deleting removes it
 * from both the database and the list. The UnReadCount setter drives the two title visibility
 * flags.
 */
using FentaRia.Helpers;
using FentaRia.Models;
using FentaRia.Persistence;
using FentaRia.SQLiteDB;
using FentaRia.UtilityClasses;
using FentaRia.Views.Notifications;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using App = FentaRia.App;
using FentaRia.Views.Home;
using FentaRia.Views.PopupPages;
using FentaRia.APIServices;
using System.Runtime;
using Rg.Plugins.Popup.Services;

namespace FentaRia.ViewModels.Notification
{
    public class NotificationViewModel : BaseViewModel
    {
        ObservableCollection<UserNotification> _UserNotification;

        public ICommand NotificationDeleteCommand { get; set; }
        public ICommand NotificationTapped { get; set; }
        /// <summary>
        /// Held as a string; null, empty or "0" means the plain title is shown.
        /// </summary>
        string _UnReadCount;
        bool _IsNotificationList;
        bool _IsNoNotificationList;
        private bool _isNotificationTitleWithCountVisible;
        /// <summary>
        /// Starts true so the plain title shows before any count is set.
        /// </summary>
        private bool _isNotificationTitleVisible = true;

        /// <summary>
        /// Goes to the home page rather than popping the current page.
        /// </summary>
        public ICommand ClosedCommand => new Xamarin.Forms.Command(obj => { App.NavigateToHomePage(); });

        public NotificationViewModel()
        {
            try
            {
                // Without internet, the collection is never created and the empty state is shown
                // under the popup.
                if (!Settings.Instance.IsInternetAvailable())
                {
                    IsNoNotificationList = true;
                    // Not awaited, since a constructor cannot await.
                    Xamarin.Forms.Application.Current.MainPage.Navigation.PushPopupAsync(new NoInternetConnectionPopup());
                }
                else
                {
                    if (!UserService.Instance.IsUserLoggedIn())
                    {
                        this.IsNoNotificationList = true;
                        PopupNavigation.PushAsync(new GuestUserPopup(), true);
                    }
                    else
                    {
                        // The collection must exist before loading, because GetNotificationList
                        // clears and refills it.
                        UserNotification = new ObservableCollection<UserNotification>();
                        GetNotificationList();
                        NotificationDeleteCommand = new Xamarin.Forms.Command(OnNotificationDeleteCommand);
                        NotificationTapped = new Xamarin.Forms.Command(OnNotificationTapped);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        public void GetNotificationList()
        {
            try
            {
                int count = 0;
                int NotificationCount = 0;
                // Sorts by parsing each DateTime string. A value that cannot be parsed throws
                // before Clear, so the catch below leaves the collection unchanged.
                var NotificationList = LocalDBManager<UserNotification>.Instance.ReadListOfData().OrderByDescending(x => DateTime.Parse(x.DateTime)).ToList();
                UserNotification.Clear();
                foreach (var item in NotificationList)
                {
                    // Only the exact string "true" counts as read; any other value, including
                    // null, is shown as unread.
                    if (item.ReadUnreadStatus == "true")
                    {
                        item.IsRead = true;
                        item.IsUnRead = false;
                    }
                    else
                    {
                        item.IsRead = false;
                        item.IsUnRead = true;
                    }
                    count++;

                    // Entries dated in the future are skipped. For example, a reminder stored for
                    // tomorrow appears only after its time has passed and the list is reloaded.
                    if (Convert.ToDateTime(item.DateTime) <= DateTime.Now)
                    {
                        // Type 9 notifications are listed only while the health awareness setting
                        // is on; every other type passes this filter.
                        if (item.NotificationType == 9)
                        {
                            if (SettingsImplementation.IsHealthAwarenessEnable)
                            {
                                NotificationCount++;
                                UserNotification.Add(item);
                            }
                        }
                        else
                        {
                            NotificationCount++;
                            UserNotification.Add(item);
                        }

                    }
                }
                var listSorted = UserNotification.OrderBy(s => s.ReadUnreadStatus);

                // The two list flags are set as opposites, so exactly one of the list and the
                // empty view is shown.
                if (UserNotification.Count == 0)
                {
                    IsNotificationList = false;
                    IsNoNotificationList = true;
                    UnReadCount = "0";
                }
                else
                {
                    IsNotificationList = true;
                    IsNoNotificationList = false;

                    UserNotification userNotification = new UserNotification();
                    // The count comes from GetUnreadCount called on a new UserNotification, not
                    // from the filtered collection built above.
                    UnReadCount = userNotification.GetUnreadCount().ToString();
                }
            }
            catch(Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        /// <summary>
        /// The command parameter must be a UserNotification; anything else is ignored.
        /// </summary>
        public void OnNotificationTapped(object obj)
        {
            try
            {
                UserNotification userNotifications = obj as UserNotification;

                if (userNotifications == null)
                    return;

                // A DoctorId below 1 is filled from the local appointment with the same
                // appointmentId, but only when that appointment has a resourceId above 0;
                // otherwise it is left as it was.
                if (userNotifications.DoctorId < 1)
                {
                    var appointmentList = LocalDBManager<AppointmentDetails>.Instance.ReadListOfData();
                    AppointmentDetails item = null;
                    if (appointmentList != null && appointmentList.Count > 0)
                    {
                        item = appointmentList.Find(x => x.appointmentId == userNotifications.AppointmentId);
                    }
                    if(item!=null && item.resourceId > 0)
                    {
                        userNotifications.DoctorId = item.resourceId;
                    }
                }

                // An unread item is marked read and moved to the end of the collection, so after
                // taps the order no longer matches the newest-first load.
                if (userNotifications.ReadUnreadStatus != "true")
                {
                    userNotifications.IsRead = true;
                    userNotifications.IsUnRead = false;
                    userNotifications.ReadUnreadStatus = "true";
                    var index = UserNotification.IndexOf(userNotifications);
                    UserNotification.RemoveAt(index);
                    UserNotification.Add(userNotifications);
                }
                // Set on every tap, so items that were already read are also written back to the
                // database.
                userNotifications.ReadUnreadStatus = "true";
                LocalDBManager<UserNotification>.Instance.UpdateData(userNotifications);
                // Recomputed after the database update, so the count reflects this tap.
                UnReadCount = userNotifications.GetUnreadCount().ToString();

                // AppointmentScheduling opens the booking page for the appointment. CheckInGo
                // opens the check-in page only when IsCheck is not 1. Other types are only marked
                // read.
                if (userNotifications.NotificationType == (int)Enums.NotificationType.AppointmentScheduling)
                {
                    Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new Views.Home.BookingSuccessPage(userNotifications.AppointmentId, "Notification"));
                }
                else if (userNotifications.NotificationType == (int)Enums.NotificationType.CheckInGo && userNotifications.IsCheck != 1)
                {
                    Xamarin.Forms.Application.Current.MainPage.Navigation.PushModalAsync(new CheckInNotificationPage(userNotifications, userNotifications.AppointmentId));
                }
            }
            catch(Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        private void OnNotificationDeleteCommand(object obj)
        {
            try
            {
                UserNotification userNotifications = obj as UserNotification;
                // The database row is removed by NotificationID before the item is taken out of
                // the bound list.
                LocalDBManager<UserNotification>.Instance.DeleteData(userNotifications.NotificationID);
                var index = UserNotification.IndexOf(userNotifications);
                UserNotification.RemoveAt(index);
                if (UserNotification.Count == 0)
                {
                    IsNotificationList = false;
                    IsNoNotificationList = true;
                    UnReadCount = "0";
                }
                else
                {
                    IsNotificationList = true;
                    IsNoNotificationList = false;
                }
                // Recomputed after the deletion, whichever branch ran above.
                UnReadCount = userNotifications.GetUnreadCount().ToString();
            }
            catch(Exception ex)
            {
                Logger.TraceLog(ex.Message);
            }
        }

        public ObservableCollection<UserNotification> UserNotification
        {
            get { return _UserNotification; }
            set
            {
                _UserNotification = value;
                OnPropertyChanged("UserNotification");
            }
        }

        public string UnReadCount
        {
            get { return _UnReadCount; }
            set
            {
                // For example, "3" hides the plain title and shows the title with the count, while
                // null, "" or "0" does the reverse.
                if (string.IsNullOrEmpty(value) || value == "0")
                {
                    IsNotificationTitleVisible = true;
                }
                else
                {
                    IsNotificationTitleVisible = false;
                }
                _UnReadCount = value;
                OnPropertyChanged("UnReadCount");
            }
        }

        public bool IsNotificationList
        {
            get { return _IsNotificationList; }
            set
            {
                _IsNotificationList = value;
                OnPropertyChanged("IsNotificationList");
            }
        }

        public bool IsNoNotificationList
        {
            get { return _IsNoNotificationList; }
            set
            {
                _IsNoNotificationList = value;
                OnPropertyChanged("IsNoNotificationList");
            }
        }

        public bool IsNotificationTitleVisible
        {
            get { return _isNotificationTitleVisible; }
            set
            {
                // Keeps the two title flags opposite whenever this setter is used.
                IsNotificationTitleWithCountVisible = !value;
                _isNotificationTitleVisible = value;
                OnPropertyChanged("IsNotificationTitleVisible");
            }
        }

        public bool IsNotificationTitleWithCountVisible
        {
            get { return _isNotificationTitleWithCountVisible; }
            set
            {
                _isNotificationTitleWithCountVisible = value;
                OnPropertyChanged("IsNotificationTitleWithCountVisible");
            }
        }
    }
}
