/*
 * Checks a person-name field each time its value changes. The constructor compiles the pattern
 * once and builds the error text from the label. ValidateAsync leaves an empty value valid, and
 * otherwise trims it and matches it against the pattern.
 */
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Behaviors
{
    public class PersonNameValidationBehavior : ValidationBehavior
    {
        /// <summary>
        /// Letters, with spaces, hyphens and apostrophes between them, e.g. "Mary-Jane O'Neil".
        /// </summary>
        public const string RegexPattern = @"^\p{L}+([ '\-]+\p{L}+)*$";
        private readonly Regex regex;

        public PersonNameValidationBehavior(string label)
        {
            Flags = ValidationFlags.ValidateOnValueChanged;
            regex = new Regex(RegexPattern);
            // With the label "First Name" the error reads "Please enter a valid first name". A
            // null label leaves the text ending after "valid ".
            SetValue(MultiValidationBehavior.ErrorProperty, "Please enter a valid " + label?.ToLower());
        }

        /// <summary>
        /// An empty value passes; the mandatory rule reports it.
        /// </summary>
        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            bool isValid = true;
            string stringValue = value?.ToString();

            if (!string.IsNullOrEmpty(stringValue))
            {
                // Trimming lets outer spaces pass, so " Ann " is valid. Digits anywhere fail, so
                // "Ann2" is not.
                isValid = regex.IsMatch(stringValue.Trim());
            }

            return new ValueTask<bool>(isValid);
        }
    }
}
