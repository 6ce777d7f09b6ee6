/*
 * A string field whose TextType chooses, during SetupBinding, an extra validation rule, keyboard
 * and entry settings, and ReformatValue handlers that rewrite the text. Handlers run in
 * subscription order, so type-specific rewriting happens before the whole-text trim added by
 * AutoTrim. A mask behavior is attached last, using Mask and AutoAddMaskCharacter as they stand
 * after the switch, which sets them for the Medicare types.
 */
using System.Globalization;
using FentaRia.Behaviors;
using FentaRia.GenericControls.Behaviors;
using FentaRia.GenericControls.Interfaces;
using Xamarin.Forms;
using System.Text.RegularExpressions;
using Xamarin.CommunityToolkit.Behaviors.Internals;

namespace FentaRia.GenericControls.Models
{
    public class TextField : Field<string>
    {
        #region Constructor
        public TextField()
        {
            AutoFocusOnPreviousFieldComplete = true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Determines whether the entry removes begins spaces.
        /// </summary>
        public bool AutoTrim { get; set; } = true;
        
        /// <summary>
        /// The character in the mask to be substituted.
        /// </summary>
        public char UnMaskedCharacter { get; set; } = 'X';

        /// <summary>
        /// apply specuficate text typa to add validation
        /// </summary>
        public TextType TextType { get; set; }
        /// <summary>
        /// Read only at the end of SetupBinding, when the mask behavior is built.
        /// </summary>
        public string Mask { get; set; }
        
        /// <summary>
        /// Determines whether if the entry should add additional character on every next
        /// character to match the mask,  for instance. ##/##/#### If you want date inputs and 
        /// put the cursor at the end of 09/16/20, set this to true.
        /// </summary>
        public bool AutoAddMaskCharacter { get; set; } = false;
        #endregion

        #region Public Methods

        public override void SetupBinding(IGenericControl control)
        {
            base.SetupBinding(control);
            // Null when the view is not an Entry; every entry-specific step checks for that.
            var entry = control.View as Entry;
            switch (TextType)
            {
                case TextType.Email:
                    FieldValidationBehaviors.Children.Add(new EmailFieldValidationBehavior());
                    if (entry != null)
                        entry.Keyboard = Keyboard.Email;
                    break;
                case TextType.Password:
                    FieldValidationBehaviors.Children.Add(new PasswordValidationBehavior());
                    if (entry != null)
                        entry.IsPassword = true;
                    break;
                case TextType.PersonName:
                    FieldValidationBehaviors.Children.Add(new PersonNameValidationBehavior(Label));
                    ReformatValue += (f) =>
                    {
                        // ToTitleCase uses the current culture and leaves all-capital words alone:
                        // "jane SMITH" becomes "Jane SMITH".
                        if (!string.IsNullOrEmpty(Value))
                        {
                            TextInfo ti = CultureInfo.CurrentCulture.TextInfo;
                            Value = ti.ToTitleCase(Value);
                        }
                    };
                    break;

                case TextType.MobileNumber:
                    FieldValidationBehaviors.Children.Add(new MobileNumberValidationBehavior());
                    if (entry != null)
                    {
                        entry.Keyboard = Keyboard.Telephone;
                        // Fills in the country prefix when an empty entry gains focus.
                        entry.Focused += (s, e) =>
                        {
                            if (string.IsNullOrEmpty(Value))
                                Value = "+61 ";
                        };
                    }
                    // On reformat, this normalises the text to the +61 ### ### ### layout.
                    ReformatValue += (f) =>
                    {
                        if (!string.IsNullOrEmpty(Value))
                        {
                            var trimValue = MobileNumberValidationBehavior.GetTrimMobileNumber(Value);

                            // Example: "0412345678" trims to "412345678", parses to 412345678 and
                            // formats as "+61 412 345 678", since each # takes one digit from the
                            // right; text that does not parse is left unchanged.
                            if (int.TryParse(trimValue, out var value))
                            {
                                Value = string.Format("{0:+61 ### ### ###}", value);
                            }
                        }
                    };
                    break;

                case TextType.MedicareNumber:
                    // Blank text passes this rule; Mandatory decides whether the field may stay
                    // blank.
                    FieldValidationBehaviors.Children.Add(new MedicareNumberValidationBehavior());
                    if (entry != null)
                    {
                        entry.Keyboard = Keyboard.Numeric;
                    }
                    // This matches the layout required by MedicareNumberValidationBehavior's
                    // default pattern.
                    Mask = "XXXX XXXXX X";
                    break;

                case TextType.MedicareExpiry:
                    // The rule accepts an empty value and leaves blankness to the mandatory rule.
                    FieldValidationBehaviors.Children.Add(new MedicareExpiryValidationBehavior());
                    if (entry != null)
                    {
                        entry.Keyboard = Keyboard.Numeric;
                    }
                    // Like the Medicare number mask, this overrides any Mask assigned before
                    // binding.
                    Mask = "XX/XXXX";
                    AutoAddMaskCharacter = true;
                    break;
            }

            if (AutoTrim)
            {
                ReformatValue += (f) =>
                {
                    if (!string.IsNullOrEmpty(Value))
                    {
                        // Trims both ends and collapses each whitespace run to one space: "  Jane
                        // Doe " becomes "Jane Doe".
                        var value = Value.Trim();
                        value = Regex.Replace(value, @"\s+", " ");
                        // Assigning Value goes through SetValue, which recomputes HasValue and
                        // Validated.
                        Value = value;
                    }
                };
            }

            // Without a mask, or when the view is not an Entry, no mask behavior is added.
            if (!string.IsNullOrEmpty(Mask) && entry != null)
            {
                var maskedbehavior = new MaskedBehavior()
                {
                    Mask = Mask,
                    UnMaskedCharacter = UnMaskedCharacter,
                    AutoAddMaskCharacter = AutoAddMaskCharacter,
                };
                entry.Behaviors.Add(maskedbehavior);
            }
        }

        #endregion
    }
}
