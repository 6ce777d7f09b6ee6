/*
 * Event data that carries a notification's title and message text; both strings default to null.
 */
using System;
using FentaRia.Services;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace FentaRia.Helpers
{
    public class NotificationEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
    }
}
