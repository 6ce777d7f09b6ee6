/*
 * Rejects a missing value, re-validating on every change and reporting "Please enter" followed by
 * the field label.
 */
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Behaviors
{
    public class MandatoryFieldValidationBehavior : ValidationBehavior
    {
        public MandatoryFieldValidationBehavior(string label)
        {
            Flags = ValidationFlags.ValidateOnValueChanged;
            SetValue(MultiValidationBehavior.ErrorProperty, "Please enter " + label);
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            bool isValid = true;
            if (value == null)
                isValid = false;

            // Only null and the empty string fail; a string of spaces or any non-string value,
            // such as 0, passes.
            if (value is string s && string.IsNullOrEmpty(s))
                isValid = false;

            return new ValueTask<bool>(isValid);
        }
    }
}
