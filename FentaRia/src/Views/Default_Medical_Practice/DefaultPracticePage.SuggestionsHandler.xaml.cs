/*
 * Asks the page's view model for suggestions, passing true, and logs any exception instead of
 * letting it escape the handler.
 */
using System;
using FentaRia.Domain.Entities;
using FentaRia.Domain.RequestsAndResponses;
using FentaRia.Lang;
using FentaRia.Resx;
using FentaRia.UtilityClasses;
using FentaRia.ViewModels.DefaultMedicalPractice;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.Views.Default_Medical_Practice
{
    public partial class DefaultPracticePage : ContentPage
    {
        /// <summary>
        /// Being async void, its caller cannot await it or see its exceptions, so the catch below
        /// is the only handling a failed GetSuggestions call gets.
        /// </summary>
        private async void dhp(string obj)
        {
            try
            {
                await defaultPracticeViewModel.GetSuggestions(true);
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, not the stack trace.
                Logger.TraceLog("DefaultpracticePage.cs GetLatLongs " + ex.Message);
            }

        }
    }
}
