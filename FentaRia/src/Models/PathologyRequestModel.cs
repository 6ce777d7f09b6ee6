/*
 * Holds the display data for one pathology request card. It adds a bindable border colour and a
 * tap command that opens a web page listing lab locations in the device browser.
 */
using FentaRia.Helpers;
using FentaRia.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace FentaRia.Models
{
    public class PathologyRequestModel: BaseViewModel
    {
        public string PatientName { get; set; }

        public string PathologyLogo { get; set; }
        public string RequestedDate { get; set; }
        public List<string> TestsList { get; set; }
        public string BarcodeImg { get; set; }

        private Color _cardBorderColor;

        public Color CardBorderColor
        {
            get { return _cardBorderColor; }
            // Raising the change notification lets a bound card redraw whenever the colour is set.
            // The other properties raise no notification here, so later changes to them are not
            // pushed to the view.
            set { _cardBorderColor = value; OnPropertyChanged("CardBorderColor"); }
        }

        /// <summary>
        /// The getter builds a new Command on each read. Any exception from opening the page is
        /// caught and dropped, so a failed open does nothing visible.
        /// </summary>
        public ICommand PathologyLabsNearMe_Tapped => new Command(async () =>
        {
            try
            {
                Device.OpenUri(new Uri("https://www.dhm.com.au/locations/"));
            }
            catch (Exception)
            {

            }
        });

    }
}
