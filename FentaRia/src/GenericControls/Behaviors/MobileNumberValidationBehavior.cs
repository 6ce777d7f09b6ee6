/*
 * Validates a mobile number when the entry loses focus, by normalising the text with
 * GetTrimMobileNumber and then checking its first digit and its length.
 */
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;



namespace FentaRia.GenericControls.Behaviors
{
    public class MobileNumberValidationBehavior : TextValidationBehavior
    {
        public static string MobilePhoneStartNumber { get; set; } = "4";
        public static int MobilePhoneLength { get; set; } = 9;
        public MobileNumberValidationBehavior()
        {
            Flags = ValidationFlags.ValidateOnUnfocusing;
            SetValue(MultiValidationBehavior.ErrorProperty, "Please enter valid number (+614XXXXXXXX or 04XXXXXXXX)");
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            // This override replaces the inherited text checks and does not call base; a null
            // value fails.
            var isValid = false;
            if (value != null)
            {
                var textValue = GetTrimMobileNumber(value.ToString());
                // With the defaults, the normalised text must be nine characters long and start
                // with 4.
                isValid = textValue.StartsWith(MobilePhoneStartNumber) && textValue.Length == MobilePhoneLength;
            }

            return new ValueTask<bool>(isValid);
        }

        /// <summary>
        /// Strips any leading run of '+', '6' and '1' characters, then leading zeros, then all
        /// whitespace: "+61 412 345 678" and "0412 345 678" both become "412345678".
        /// </summary>
        public static string GetTrimMobileNumber(string text)
        {
            text = text.TrimStart("+61".ToCharArray());
            text = text.TrimStart('0');
            text = Regex.Replace(text, @"\s+", "");
            return text;
        }

    }
}
