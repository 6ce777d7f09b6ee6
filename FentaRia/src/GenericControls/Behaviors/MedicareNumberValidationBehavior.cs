/*
 * Matches a field's text against a pattern of 4, 5 and 1 digits separated by single spaces, and
 * re-validates on each change.
 */
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Behaviors
{
    public class MedicareNumberValidationBehavior : ValidationBehavior
    {
        /// <summary>
        /// This is read once in each constructor call, so changing it affects only instances
        /// created afterwards.
        /// </summary>
        public static string RegexPattern { get; set;  } = @"^([0-9]{4} [0-9]{5} [0-9]{1})$";
        private readonly Regex regex;

        public MedicareNumberValidationBehavior()
        {
            Flags = ValidationFlags.ValidateOnValueChanged;
            regex = new Regex(RegexPattern);
            SetValue(MultiValidationBehavior.ErrorProperty, "Please enter valid number (XXXX XXXXX X)");
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            bool isValid = true;
            string stringValue = value?.ToString();

            // Blank input passes; "1234 56789 0" matches, while "1234567890" fails because the
            // spaces are required.
            if (!string.IsNullOrEmpty(stringValue))
            {
                isValid = regex.IsMatch(stringValue);
            }

            return new ValueTask<bool>(isValid);
        }
    }
}
