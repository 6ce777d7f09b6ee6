/*
 * Checks an email entry as part of a MultiValidationBehavior group. Each instance builds one
 * regular expression and tests each new value against it, while null or empty values count as
 * valid.
 */
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Behaviors
{
    public class EmailFieldValidationBehavior : ValidationBehavior
    {
        public const string RegexPattern = @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$";
        private readonly Regex regex;

        public EmailFieldValidationBehavior()
        {
            // Re-validates on every change.
            Flags = ValidationFlags.ValidateOnValueChanged;
            regex = new Regex(RegexPattern);
            SetValue(MultiValidationBehavior.ErrorProperty, "Invalid email");
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            // An empty value passes this check, so this behaviour alone does not make a field
            // required.
            bool isValid = true;
            string stringValue = value?.ToString();
            
            if (!string.IsNullOrEmpty(stringValue))
            {
                isValid = regex.IsMatch(stringValue);
            }

            return new ValueTask<bool>(isValid);
        }
    }
}
