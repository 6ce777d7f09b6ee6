/*
 * A nullable date field that opts into auto-focus only on iOS, and that adds a rule rejecting
 * dates after today unless FutureDate is set.
 */
using System;
using FentaRia.GenericControls.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;
using Xamarin.Forms;


namespace FentaRia.GenericControls.Models
{   
    public class DateField : Field<DateTime?>
    {
        #region Constructor
        public DateField()
        {
            AutoFocusOnPreviousFieldComplete = Device.RuntimePlatform == "iOS";
        }

        #endregion

        #region Properties

        public bool FutureDate { get; set; }
        public DateTime? InitialDatePickerValue { get; set; }

        #endregion

        #region Public Methods
        public override void SetupBinding(Interfaces.IGenericControl control)
        {
            base.SetupBinding(control);
            // The rule reads the field itself at validation time; a null Value makes the lifted
            // comparison false, so an empty date fails unless FutureDate is true.
            var datevalidationbehavior =
                new CustomValidationBehavior<DateField>(this, f => f.FutureDate || f.Value <= DateTime.Today,
                    Label + " cannot be a future date");

            FieldValidationBehaviors.Children.Add(datevalidationbehavior);
        }
        #endregion
    }
}
