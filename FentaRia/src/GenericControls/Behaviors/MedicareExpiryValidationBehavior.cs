/*
 * Checks an expiry text in MM/YYYY form and keeps the base class's validation flags.
 */
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;
using Xamarin.Forms;



namespace FentaRia.GenericControls.Behaviors
{
    public class MedicareExpiryValidationBehavior : ValidationBehavior
    {
        public MedicareExpiryValidationBehavior()
        {
            SetValue(MultiValidationBehavior.ErrorProperty, "Please enter valid expiry field (MM/YYYY)");
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            bool isValid = true;
            string stringValue = value?.ToString();
            // Empty or null input passes, so an optional field can stay blank.
            if (!string.IsNullOrEmpty(stringValue))
            {
                var parts = stringValue.Split("/");
                // Example: "03/2027" splits into "03" and "2027", and month 3 and year 2027 both
                // pass; "3/2027" fails the two-digit length check, "13/2027" fails the month
                // range, and any year below 1984 fails.
                isValid = parts.Length == 2 && parts[0].Length == 2 && parts[1].Length == 4
                    && int.TryParse(parts[0], out var month) && month >= 1 && month <= 12
                    && int.TryParse(parts[1], out var year) && year >= 1984;
            }
            return new ValueTask<bool>(isValid);
        }
    }
}
