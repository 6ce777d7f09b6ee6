/*
 * A content view that reports which of four gender choices was tapped by raising GenderCommand
 * with a fixed string.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenderContent : ContentView
    {
        /// <summary>
        /// Raised with "Female", "Male", "Other" or "Unknown"; if no handler is subscribed, a tap
        /// does nothing.
        /// </summary>
        public event GenderCommandDelegate GenderCommand;

        public GenderContent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each click handler passes its own literal, so listeners must match these exact
        /// spellings.
        /// </summary>
        void OnItemFemaleClick(object sender, EventArgs e)
        {
            this.GenderCommand?.Invoke("Female");
        }

        void OnItemMaleClick(object sender, EventArgs e)
        {
            this.GenderCommand?.Invoke("Male");
        }

        void OnItemOtherClick(object sender, EventArgs e)
        {
            this.GenderCommand?.Invoke("Other");
        }

        void OnItemUnknownClick(object sender, EventArgs e)
        {
            this.GenderCommand?.Invoke("Unknown");
        }
    }
}
