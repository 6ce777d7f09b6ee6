/*
 * Base model for form fields: it holds the value, the label and the help-icon state, and it
 * derives HasValue and Validated from the value and from the MultiValidationBehavior that
 * SetupBinding takes from the bound control. Rules queued with AddValidationBehavior, plus a
 * mandatory rule when Mandatory is set, are attached during SetupBinding, so both must be
 * configured before that call. Field<T> adds a typed Value view over the same storage, and the
 * ReformatValue event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using FentaRia.GenericControls.Behaviors;
using FentaRia.GenericControls.Interfaces;
using FentaRia.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Behaviors.Internals;



namespace FentaRia.GenericControls.Models
{
    /// <summary>
    /// Generic Form Field to display label and specified value
    /// </summary>
    public abstract partial class Field : BaseViewModel, IField
    {
        public abstract void OnReformatValue();

        public IGenericControl Control { get; set; }

        #region Constructors
        
        /// <summary>
        /// Runs before the first use of any Field and needs Application.Current with all four
        /// resource keys; a missing key throws, which surfaces as a TypeInitializationException.
        /// </summary>
        static Field()
        {
            ValidColor = (Color)Application.Current.Resources["ColorPacificBlue"];
            InvalidColor = (Color)Application.Current.Resources["ColorOrange"];
            DefaultColor = (Color)Application.Current.Resources["EntryFrameColor"];
            DefaultLabelColor = (Color)Application.Current.Resources["EntryLabelColor"];
        }
        #endregion

        #region Properties

        public static Color ValidColor { get; }
        public static Color InvalidColor { get; }
        public static Color DefaultColor { get; }
        public static Color DefaultLabelColor { get; }

        protected object _value;
        public object Value
        {
            get => _value;
            set
            {
                SetValue(value);
            }
        }

        private string _label;
        /// <summary>
        /// Text display of the field
        /// </summary>
        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        private string _placeholder;
        public string Placeholder
        {
            // Falls back to Label while no placeholder is set.
            get => _placeholder ?? Label;
            set => SetProperty(ref _placeholder, value);
        }

        private bool _validated;
        public bool Validated
        {
            get => _validated;
            set => SetProperty(ref _validated, value);
        }

        private bool _hasValue;
        public bool HasValue
        {
            get => _hasValue;
            set => SetProperty(ref _hasValue, value);
        }

        public virtual void SetValue(object value)
        {
            SetProperty(ref _value, value, nameof(Value));
            // Only null and the empty string count as no value; "  " still sets HasValue.
            var hasValue = true;
            if (Value == null)
                hasValue = false;
            else if (Value is string s && string.IsNullOrEmpty(s))
                hasValue = false;
            HasValue = hasValue;
            UpdateCalculatedProperties();
        }

        #region Validation Properties

        /// <summary>
        /// Whether this field is required or optional.  Optional by default.
        /// </summary>
        public bool Mandatory { get; set; }

        /// <summary>
        /// Maximum number of characters allowed.  This is for entry properties only.
        /// </summary>
        public int? MaxLength { get; set; }

        public MultiValidationBehavior FieldValidationBehaviors { get; private set; }
        private readonly List<ValidationBehavior> _additionalValidationBehaviors = new List<ValidationBehavior>();

        public void AddValidationBehavior(ValidationBehavior vb)
        {
            // Rules added after SetupBinding are not attached to the control.
            _additionalValidationBehaviors.Add(vb);
        }

        public virtual void SetupBinding(IGenericControl control)
        {
            Control = control;
            // Rules go into the control's own collection, and IsValid changes there drive
            // UpdateCalculatedProperties.
            FieldValidationBehaviors = Control.FieldValidationBehaviors;
            FieldValidationBehaviors.PropertyChanged += FieldValidationBehaviors_PropertyChanged;

            foreach (var vb in _additionalValidationBehaviors)
            {
                FieldValidationBehaviors.Children.Add(vb); 
            }
            
            if (Mandatory)
            {
                // Label is captured at this point, so a later Label change does not alter the
                // message.
                FieldValidationBehaviors.Children.Add(new MandatoryFieldValidationBehavior(Label));
            }

            // Shows the help icon at the start for an empty field that has a help command.
            if (HelpIconTapped != null && !HasValue)
            {
                ShowHelpIcon = true;
            }
        }

        private void FieldValidationBehaviors_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(FieldValidationBehaviors.IsValid))
            {
                UpdateCalculatedProperties();
            }
        }

        private void UpdateCalculatedProperties()
        {
            // Until SetupBinding has run there is nothing to read, so Validated and ShowHelpIcon
            // keep their values.
            if (FieldValidationBehaviors != null)
            {
                Validated = HasValue && FieldValidationBehaviors.IsValid;
                // Example: with a help command, HelpIconAlwaysShown false and a valid non-empty
                // value, the icon hides; clearing the value shows it again.
                ShowHelpIcon = HelpIconTapped != null && (HelpIconAlwaysShown || !Validated);
            }
        }

        public bool HelpIconAlwaysShown { get; set; } = false;
        public ICommand HelpIconTapped { get; set; }

        private bool _showHelpIcon = false;
        public bool ShowHelpIcon { get => _showHelpIcon; set => SetProperty(ref _showHelpIcon, value); }

        #endregion
        public bool AutoFocusOnPreviousFieldComplete { get; set; }
        /// <summary>
        /// The previous field reads this to decide whether to move focus here; a field that is
        /// already validated is skipped.
        /// </summary>
        public bool ShouldAutoFocus => AutoFocusOnPreviousFieldComplete && !Validated;

        public IField NextField { get; set; }
        #endregion

        #region Public Methods

        public Color GetValidationColor()
        {
            // Requires SetupBinding to have run first; an empty optional field counts as valid
            // here because HasValue is not checked.
            if (!FieldValidationBehaviors.IsValid)
                return InvalidColor;

            return ValidColor;
        }

        public void FocusOnNextField()
        {
            if (Validated && 
                NextField != null && 
                NextField.ShouldAutoFocus && 
                NextField.Control != null)
            {
                // Focus and style changes are queued on the main thread, so they happen after this
                // method returns.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    NextField.Control.View.Focus();
                    NextField.Control.UpdateStyles();
                });
            }
        }

        #endregion

    }

    public class Field<T> : Field
    {
        public Field()
        {
        }

        public T Value
        {
            // A null store yields default(T); a stored object of another type throws
            // InvalidCastException.
            get => _value == null ? default : (T)_value;
            set => SetValue(value);
        }

        /// <summary>
        /// Handles Firing the Reformat Value Event After Changed
        /// </summary>
        public event Action<Field<T>> ReformatValue;

        /// <summary>
        /// Handlers run in subscription order, with this field as the argument.
        /// </summary>
        public override void OnReformatValue()
        {
            ReformatValue?.Invoke(this);
        }

    }
}
