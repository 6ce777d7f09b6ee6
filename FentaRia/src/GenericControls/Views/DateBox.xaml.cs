/*
 * A date-entry view that binds once to a DateField given as its binding context, hooks the
 * picker's focus, selection and unfocus events, and colors its frame and label from the field's
 * validation state. Tapping the icon focuses the picker, and leaving the picker forces validation,
 * restyles and moves on to the next field.
 */
using System.Windows.Input;
using FentaRia.GenericControls.Interfaces;
using FentaRia.GenericControls.Models;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.GenericControls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DateBox : ContentView, IGenericControl
    {
        DateField _field;
        public DateBox()
        {
            InitializeComponent();
            this.DatePickerIcon.GestureRecognizers.Add(new TapGestureRecognizer {Command = this.EntryTapped});
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Only the first DateField context is taken, so the event handlers are never attached
            // twice.
            if (_field != null)
            {
                return;
            }

            if (!(BindingContext is DateField field))
            {
                return;
            }
            field.SetupBinding(this);
            _field = field;

            Entry.Focused += Entry_Focused;
            Entry.DateSelected += Entry_DateSelected;
            Entry.Unfocused += Entry_Unfocused;
        }

        private void Entry_Focused(object sender, FocusEventArgs e)
        {
            // With no value set, the picker opens on the initial date, and clearing NullableDate
            // keeps the box looking empty until a date is picked.
            if (!_field.Value.HasValue && _field.InitialDatePickerValue.HasValue)
            {
                Entry.Date = _field.InitialDatePickerValue.Value;
                Entry.NullableDate = null;
            }
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            FieldValidationBehaviors.ForceValidate();
            UpdateStyles();
            _field?.FocusOnNextField();
        }

        private void Entry_DateSelected(object sender, DateChangedEventArgs e)
        {
            UpdateStyles();
        }

        public void UpdateStyles()
        {
            // Both start with the validation color and return to defaults only while unfocused and
            // valid.
            ControlFrame.BackgroundColor = Label.TextColor = _field.GetValidationColor();

            if (!Entry.IsFocused && FieldValidationBehaviors.IsValid)
            {
                ControlFrame.BackgroundColor = Field.DefaultColor;
                Label.TextColor = Field.DefaultLabelColor;
            }
        }

        /// <summary>
        /// A new Command is built on each read.
        /// </summary>
        public ICommand EntryTapped => new Command(() => { Entry.Focus(); });

        MultiValidationBehavior IGenericControl.FieldValidationBehaviors => this.FieldValidationBehaviors;
        public VisualElement View => this.Entry;
    }
}
