using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Behaviors
{
    public class PasswordValidationBehavior : ValidationBehavior
    {
        public const int MinimumLength = 8;

        public PasswordValidationBehavior()
        {
            // Re-validates on every change.
            Flags = ValidationFlags.ValidateOnValueChanged;
            SetValue(MultiValidationBehavior.ErrorProperty, "Password must have at least 8 characters with 1 upper case character, 1 lower case character and 1 number");
        }

        /// <summary>
        /// The password rules: at least 8 characters, with an upper case letter, a lower case
        /// letter and a digit. An empty value passes; the mandatory rule reports it.
        /// </summary>
        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            bool isValid = true;
            string stringValue = value?.ToString();

            if (!string.IsNullOrEmpty(stringValue))
            {
                isValid = stringValue.Length >= MinimumLength
                    && stringValue.Any(char.IsUpper)
                    && stringValue.Any(char.IsLower)
                    && stringValue.Any(char.IsDigit);
            }

            return new ValueTask<bool>(isValid);
        }
    }
}
