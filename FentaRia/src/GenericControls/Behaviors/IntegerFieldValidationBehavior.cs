/*
 * Checks that a field's value parses as a 32-bit integer, and re-validates on each value change.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;



namespace FentaRia.GenericControls.Behaviors
{
    public class IntegerFieldValidationBehavior : ValidationBehavior
    {

        public IntegerFieldValidationBehavior()
        {
            Flags = ValidationFlags.ValidateOnValueChanged;
            SetValue(MultiValidationBehavior.ErrorProperty, "Invalid integer format");
        }

        protected override ValueTask<bool> ValidateAsync(object value, CancellationToken token)
        {
            // A null value passes, which leaves emptiness to the mandatory rule, but an empty
            // string fails TryParse; "42" and "-7" pass while "4.2" fails.
            return new ValueTask<bool>(value == null || int.TryParse(value.ToString(), out var _));
        }
    }
}
