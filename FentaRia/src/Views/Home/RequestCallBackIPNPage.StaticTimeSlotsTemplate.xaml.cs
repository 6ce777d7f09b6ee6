/*
 * Builds in code the item template that shows a TimeSlots entry as a row of up to four image
 * buttons, morning to evening. Each button's visibility, image and command bind to the item's
 * properties.
 */
using FentaRia.Constants;
using FentaRia.Entities;
using FentaRia.Entities.ViewModels;
using FentaRia.Services.ApiClients;
using FentaRia.Services.Dialogs;
using FentaRia.Services.Localization;
using FentaRia.Services.Settings;
using System.Net.Http;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Home
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestCallBackIPNPage : ContentPage
    {
        // Item layout for a TimeSlots entry: one tappable image per slot, shown while that slot is available.
        private static DataTemplate CreateTimeSlotsTemplate()
        {
            // The factory runs once per realized item, so each item gets its own buttons rather
            // than sharing views.
            return new DataTemplate(() =>
            {
                var layout = new StackLayout { Orientation = StackOrientation.Horizontal };
                // Paths are relative, so they resolve against the item the template is bound to.
                layout.Children.Add(CreateSlotView(nameof(TimeSlots.MorningSlot), nameof(TimeSlots.ImgMorningSlot), "1"));
                layout.Children.Add(CreateSlotView(nameof(TimeSlots.MidDaySlot), nameof(TimeSlots.ImgMiddaySlot), "2"));
                layout.Children.Add(CreateSlotView(nameof(TimeSlots.AfternoonSlot), nameof(TimeSlots.ImgAfternoonSlot), "3"));
                layout.Children.Add(CreateSlotView(nameof(TimeSlots.EveningSlot), nameof(TimeSlots.ImgEveningSlot), "4"));
                return layout;
            });
        }

        private static View CreateSlotView(string slotPath, string imagePath, string slotNumber)
        {
            var slotButton = new ImageButton();
            // A hidden button takes no space, so the remaining slots close up in the row.
            slotButton.SetBinding(VisualElement.IsVisibleProperty, slotPath);
            // The parameter is the slot's number, "1" to "4" from morning to evening.
            slotButton.CommandParameter = slotNumber;
            // Each of the four buttons binds the same MorningSlotClick command, so only the
            // parameter tells them apart.
            slotButton.SetBinding(ImageButton.CommandProperty, nameof(TimeSlots.MorningSlotClick));
            slotButton.SetBinding(ImageButton.SourceProperty, imagePath);
            return slotButton;
        }
    }
}
