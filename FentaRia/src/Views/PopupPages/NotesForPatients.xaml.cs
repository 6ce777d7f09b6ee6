/*
 * Popup page that shows the notes text given to its constructor and closes itself with an animated
 * pop when the okay button is clicked.
 */
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.PopupPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class NotesForPatients : PopupPage
    {
        #region Constructor
        public NotesForPatients(string notesForPatients)
        {
            InitializeComponent();
            lblNotesForPatient.Text = notesForPatients;


        }
        #endregion Constructor

        private async void OkayButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Passing true animates the close; a failure is only logged, so the popup may stay
                // open.
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAsync(true);
            }
            catch (Exception)
            {
                UtilityClasses.Logger.TraceLog("NotesForPatients: OkayButton_Clicked");
            }
        }
    }
}
