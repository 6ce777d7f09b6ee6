/*
 * Renders a form Field as an entry inside a framed, labelled view, wiring itself only to the first
 * Field it gets as binding context. On that bind it applies the field's max length, hooks the
 * entry's focus and text events, and shows a password show/hide toggle for password text fields.
 * Each event recolors the frame and label; losing focus also validates, reformats and moves focus
 * onward.
 */
using FentaRia.CustomControl;
using FentaRia.GenericControls.Interfaces;
using FentaRia.GenericControls.Models;
using TextType = FentaRia.GenericControls.Models.TextType;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.GenericControls.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TextBox : ContentView, IGenericControl
    {
        Field _field;
        public TextBox()
        {
            InitializeComponent();           
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Later binding context changes are ignored once a Field is stored, so handlers are
            // attached only once.
            if (_field is null)
            {
                if (BindingContext is Field field)
                {
                    field.SetupBinding(this);
                    _field = field;
                    if (_field.MaxLength != null)
                        Entry.MaxLength = (int)_field.MaxLength;
                    
                    Entry.Focused += Entry_Focused;
                    Entry.Unfocused += Entry_Unfocused;
                    Entry.TextChanged += Entry_TextChanged;

                    if(_field is TextField textField)
                    {
                        if (textField.TextType == TextType.Password)
                        {
                          PasswordIconFrame.IsVisible = true;
                          PasswordIconFrame.GestureRecognizers.Add(new TapGestureRecognizer { Command = PasswordIconTapped}); 
                        }
                    }
                }
            }
        }

        public void UpdateStyles()
        {
            // The validation color is applied first and replaced by the defaults only when the
            // entry is unfocused and valid, so a focused entry always shows its validation color.
            ControlFrame.BackgroundColor = Label.TextColor = _field.GetValidationColor();
            if (!Entry.IsFocused && FieldValidationBehaviors.IsValid)
            {
                ControlFrame.BackgroundColor = Field.DefaultColor;
                Label.TextColor = Field.DefaultLabelColor;
            }
        }
        void Entry_Focused(object sender, FocusEventArgs e) => UpdateStyles();
        void Entry_TextChanged(object sender, TextChangedEventArgs e) => UpdateStyles();
        void Entry_Unfocused(object sender, FocusEventArgs e)
        {
            // Validation runs before the restyle so UpdateStyles reads a current IsValid.
            FieldValidationBehaviors.ForceValidate();
            _field?.OnReformatValue();      
            UpdateStyles();                  
            _field?.FocusOnNextField();
        }
        MultiValidationBehavior IGenericControl.FieldValidationBehaviors { get => FieldValidationBehaviors; }
        public VisualElement View => Entry;
        /// <summary>
        /// Each read builds a new Command.
        /// </summary>
        public System.Windows.Input.ICommand PasswordIconTapped => new Command(() =>
        {               
            Entry.IsPassword = !Entry.IsPassword;
            // The "eye" icon shows while the text is masked.
            PasswordIcon.Source = Entry.IsPassword ? "eye" : "crosseye";
        });
    }
}
