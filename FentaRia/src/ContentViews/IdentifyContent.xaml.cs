/*
 * Raises IdentityCommand from each click handler, passing one fixed label string per identity
 * option.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IdentifyContent : ContentView
    {
        /// <summary>
        /// Invoked with null-conditional calls, so clicks are ignored while nothing is subscribed.
        /// </summary>
        public event IdentityCommandDelegate IdentityCommand;

        public IdentifyContent()
        {
            InitializeComponent();
        }

        void OnItemFemaleClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Female");

        void OnItemMaleClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Male");

        void OnItemNonBinaryClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Non-binary");

        void OnItemGenderDiverceClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Gender diverse");

        void OnItemTransgenderClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Transgender");

        /// <summary>
        /// Labels are literal strings, so any subscriber matching on them must use the same
        /// spelling and case.
        /// </summary>
        void OnItemDifferentidentityClick(object sender, EventArgs e) => IdentityCommand?.Invoke("Different identity");
    }
}
