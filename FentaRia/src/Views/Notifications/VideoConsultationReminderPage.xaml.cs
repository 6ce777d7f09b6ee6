/*
 * Defines a Xamarin.Forms content page that keeps a notification details view model in a private
 * field.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using FentaRia.ViewModels.Notification;

namespace FentaRia.Views.Notifications
{
    public partial class VideoConsultationReminderPage : ContentPage
    {

        NotificationDetailsViewModel viewModel;
        public VideoConsultationReminderPage()
        {
        }
    }
}
