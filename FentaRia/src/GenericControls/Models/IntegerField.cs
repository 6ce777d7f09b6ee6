/*
 * A nullable integer field that always opts into auto-focus. Once bound, it adds the integer
 * format rule, and a numeric keyboard when the control's view is an Entry.
 */
using FentaRia.GenericControls.Behaviors;
using FentaRia.GenericControls.Interfaces;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;



namespace FentaRia.GenericControls.Models
{
    public class IntegerField : Field<int?>, IField
    {
        #region Constructor
        public IntegerField()
        {
            AutoFocusOnPreviousFieldComplete = true;
        }
        #endregion

        #region Public Methods
        public override void SetupBinding(IGenericControl control)
        {
            base.SetupBinding(control);
            // Added after base.SetupBinding, so it comes after any queued and mandatory rules.
            FieldValidationBehaviors.Children.Add(new IntegerFieldValidationBehavior());

            if (control.View is Entry entry)
            {
                entry.Keyboard = Keyboard.Numeric;
            }
        }
        #endregion
    }
}
