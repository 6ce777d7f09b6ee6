using System.Windows.Input;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;

namespace FentaRia.GenericControls.Interfaces
{
    /// <summary>
    /// Contract shared by every form field; the owning control binds to it through SetupBinding.
    /// </summary>
    public interface IField
    {
        IGenericControl Control { get; set; }

        // The value of content the control contains
        object Value { get; set; }

        // The label to show near the control
        string Label { get; set; }

        // The placeholder to show in the control
        string Placeholder { get; set; }

        // When true, makes the field mandatory
        bool Mandatory { get; set; }

        /// <summary>
        /// Read-only; reports the outcome of validation rather than letting callers force it.
        /// </summary>
        bool Validated { get; }

        // Determines if the field has a value
        bool HasValue { get; }

        // a multi-validation behavior associated with the entry validation //
        MultiValidationBehavior FieldValidationBehaviors { get; }

        // Method invoked when the field needs a value to be transformed //
        void OnReformatValue();

        // Setup the binding to the control. The managing control calls this to take ownership of the field //
        void SetupBinding(IGenericControl control);

        // The colour the owning control shows for the current validation state //
        Color GetValidationColor();

        //Indicates a question mark will shows always on the control //
        bool HelpIconAlwaysShown { get; set; }

        // what the command need to be invoked when clicking on the question
        ICommand HelpIconTapped { get; set; }

        /// <summary>
        /// Read-only result, separate from HelpIconAlwaysShown which callers set directly.
        /// </summary>
        bool ShowHelpIcon { get; }

        // Next field in the list of fields
        IField NextField { get; set; }

        // Whether this field should take focus on the previous field complete
        bool AutoFocusOnPreviousFieldComplete { get; set; }

        // Should this field take focus?
        bool ShouldAutoFocus { get; }

        /// <summary>
        /// Method counterpart to the Value setter.
        /// </summary>
        void SetValue(object value);

        /// <summary>
        /// Moves focus along the NextField chain; the last field has no NextField to move to.
        /// </summary>
        void FocusOnNextField();

        /// <summary>
        /// Nullable, so null means no length limit is set.
        /// </summary>
        int? MaxLength { get; set; }
    }
}
