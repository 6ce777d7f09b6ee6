/*
 * Groups fields into a form, chains each field to the next for auto-focus, and validates them
 * together.
 */
using FentaRia.GenericControls.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.Behaviors.Internals;


namespace FentaRia.GenericControls.Models
{
    public class GenericForm
    {
        private readonly List<IField> _fields = new List<IField>();

        public GenericForm(params IField[] fields)
        {
            // A null array gives an empty form, and its Validate returns true.
            if (fields != null)
            {
                for (int i = 0; i < fields.Length; i++)
                {
                    _fields.Add(fields[i]);
                    if (i + 1 < fields.Length)
                    {
                        fields[i].NextField = fields[i+1];
                    }
                }
            }
        }

        /// <summary>
        /// Every field must have gone through SetupBinding, and with updateControls must also have
        /// a Control, or a NullReferenceException follows.
        /// </summary>
        public async Task<bool> Validate(bool updateControls)
        {
            List<Task> validationTasks = new List<Task>();
            foreach (var field in _fields)
            {
                validationTasks.Add(field.FieldValidationBehaviors.ForceValidate().AsTask());
            }

            // ConfigureAwait(false) may resume off the UI thread, so style updates are posted to
            // the main thread and may run after the result has been returned.
            await Task.WhenAll(validationTasks).ConfigureAwait(false);

            if (updateControls)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    foreach (var field in _fields)
                    {
                        field.Control.UpdateStyles();
                    }
                });
            }

            return _fields.All(f => f.FieldValidationBehaviors.IsValid);
        }

    }
}
