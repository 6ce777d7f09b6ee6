/*
 * Raises RelationCommand with a fixed relationship string ("Spouse", "Son", "Daughter", "Parent"
 * or "Other") when the matching control is clicked. Each handler invokes the event only when it
 * has subscribers. It catches any exception a subscriber throws and writes the message to
 * Logger.TraceLog instead of letting it escape the UI event.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.UtilityClasses;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RelationshipContent : ContentView
    {
        public RelationshipContent()
        {
            // Loads the compiled XAML, which creates the controls whose click events are expected
            // to reach the handlers below.
            InitializeComponent();
        }
        /// <summary>
        /// Subscribers receive the chosen relationship as a plain string. Because of the
        /// null-conditional calls below, a click with no subscriber does nothing.
        /// </summary>
        public event RelationshipCommandDelegate RelationCommand;

        private void OnItemSpouseClick(object sender, EventArgs args)
        {
            // The catch wraps subscriber code, so a failing subscriber is logged and later clicks
            // still raise the event.
            try
            {
                RelationCommand?.Invoke("Spouse");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error Menus-FontSizeSlide-OnItemSmallClick " + ex.Message.ToString());
            }
        }

        private void OnItemSonClick(object sender, EventArgs args)
        {

            try
            {
                RelationCommand?.Invoke("Son");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error Menus-FontSizeSlide-OnItemMediumClick " + ex.Message.ToString());
            }
        }
        private void OnItemDaughterClick(object sender, EventArgs args)
        {
            try
            {
                RelationCommand?.Invoke("Daughter");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + ex.Message.ToString());
            }
        }
        private void OnItemParentClick(object sender, EventArgs args)
        {
            try
            {
                RelationCommand?.Invoke("Parent");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + ex.Message.ToString());
            }
        }
        private void OnItemOtherClick(object sender, EventArgs args)
        {
            try
            {
                RelationCommand?.Invoke("Other");
            }
            catch (Exception ex)
            {
                Logger.TraceLog("Error Menus-FontSizeSlide-OnItemLargeClick " + ex.Message.ToString());
            }
        }
    }
}
