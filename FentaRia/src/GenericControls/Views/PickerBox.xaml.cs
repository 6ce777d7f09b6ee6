/*
 * Wraps a picker in a labeled frame, binding it to the IDropDownListField found in its binding
 * context. The frame and label take the field's validation color when the selection changes or
 * focus is lost. Losing focus also validates, reformats the value and moves focus to the next
 * field.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Windows.Input;
using FentaRia.GenericControls.Interfaces;
namespace FentaRia.GenericControls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PickerBox : ContentView, IGenericControl
    {
        IDropDownListField _field;
        public PickerBox()
        {
            InitializeComponent();
            PickerIcon.GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = EntryTapped
            });

        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Binding and event subscription happen only for the first field-typed context, so
            // later context changes never add duplicate handlers.
            if (_field == null)
            {
                if (BindingContext is IDropDownListField field)
                {
                    field.SetupBinding(this);
                    _field = field;
                    Entry.SelectedIndexChanged += Entry_SelectedIndexChanged;
                    Entry.Unfocused += Entry_Unfocused;
                }
            }
        }

        private void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            FieldValidationBehaviors.ForceValidate();
            _field?.OnReformatValue();
            UpdateStyles();
            _field?.FocusOnNextField();
        }

        private void Entry_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            UpdateStyles();
        }

        public void UpdateStyles()
        {
            Frame frame = ControlFrame;

            Label label = Label;
            // _field is assigned only in OnBindingContextChanged, so this needs a bound field
            // first.
            var focusedColor = _field.GetValidationColor();


            label.TextColor = focusedColor;
            frame.BackgroundColor = focusedColor;
            // Validation colors persist only while focused or invalid; an unfocused valid picker
            // reverts to default colors.
            if (!Entry.IsFocused && FieldValidationBehaviors.IsValid)
            {
                ControlFrame.BackgroundColor = Models.Field.DefaultColor;
                Label.TextColor = Models.Field.DefaultLabelColor;
            }
        }

        /// <summary>
        /// Each read builds a new Command; the constructor reads it once for the icon tap.
        /// </summary>
        public ICommand EntryTapped => new Command(() =>
        {
            Entry.Focus();
        });
        Xamarin.CommunityToolkit.Behaviors.MultiValidationBehavior IGenericControl.FieldValidationBehaviors => FieldValidationBehaviors;

        public VisualElement View => Entry;
    }

}
