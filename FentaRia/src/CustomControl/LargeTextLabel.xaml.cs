/*
 * A Xamarin.Forms view that shows a bindable text and, when it has at least MaxWordLength words,
 * cuts the visible label down to its first MaxWordLength words and shows a "See More" link.
 * Setting Text drives the whole flow: TextPropertyChanged copies the text into customLabel, then
 * sets ShortTextVisible, whose setter runs ShortTextPropertyChanged to do the truncation.
 * ReadMoreText and TextColor only push their values into the child labels.
 */
using System;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FentaRia.Views.PopupPages;

namespace FentaRia.CustomControl
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LargeTextLabel : ContentView, IGestureRecognizer
    {       

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(LargeTextLabel), defaultValue: default(string), propertyChanged: TextPropertyChanged);
        public static readonly BindableProperty ReadMoreTextProperty =
            BindableProperty.Create(nameof(ReadMoreText), typeof(string), typeof(LargeTextLabel), defaultValue: default(string), propertyChanged:ReadMorePropertyChanged);
        public static readonly BindableProperty ColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LargeTextLabel), defaultValue: default(Color), propertyChanged:ColorPropertyChanged);
        /// <summary>
        /// Static, so every instance shares this threshold, and changing it affects all of them.
        /// The comparisons use "&gt;=", so a text of exactly 23 words already counts as long.
        /// </summary>
        public static int MaxWordLength { get; set; } = 23;
        public LargeTextLabel()
        {
            InitializeComponent();
        }

        private static void ReadMorePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LargeTextLabel control = (LargeTextLabel)bindable;
            if (newValue != null)
                control.lblReadMore.Text = (string)newValue;
        }
        private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LargeTextLabel control = (LargeTextLabel)bindable;
            if (newValue != null)
            {
                // The same colour goes to both the body label and the link label, so they always
                // match.
                control.customLabel.TextColor = (Color)newValue;
                control.lblReadMore.TextColor = (Color)newValue;
            }
                
        }
        public string ReadMoreText
        {
            get { return (string)GetValue(ReadMoreTextProperty); }
            set { SetValue(ReadMoreTextProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public Color TextColor
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }
      
        private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            LargeTextLabel control = (LargeTextLabel)bindable;
            if (newValue != null)
            {
                control.customLabel.Text = (string)newValue;
                // Split() with no arguments splits on whitespace and keeps empty entries, so "a
                // b" (two spaces) counts as 3 words.
                if (control.customLabel.Text.Split().Length >= MaxWordLength)
                {
                    // The setter always calls ShortTextPropertyChanged, even if the value is
                    // already true, so a second long text is also truncated.
                    control.ShortTextVisible = true;
                    control.ReadMoreLabel = true;
                }
                else
                {
                    // Short text clears the link, which also discards any ReadMoreText value.
                    control.lblReadMore.Text = string.Empty;
                }

            }

        }

        public bool ReadMoreLabel { get; set; }

        private bool _shortTextVisible;

        public bool ShortTextVisible
        {
            get
            {
                return _shortTextVisible;
            }
            set
            {
                _shortTextVisible = value;
                ShortTextPropertyChanged();
            }
        }
        private void ShortTextPropertyChanged()
        {

            if (Text != null && Text.Split().Length >= MaxWordLength)
            {
                if (ShortTextVisible)
                {
                    // Keeps the first MaxWordLength tokens and rejoins them with single spaces, so
                    // runs of spaces and line breaks collapse.
                    customLabel.Text = string.Join(" ", Text.Split().Take(MaxWordLength));
                    // This literal replaces whatever ReadMoreText put into lblReadMore.
                    lblReadMore.Text = "See More";
                }
            }
            else
            {
                lblReadMore.Text = string.Empty;
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Text))
                return;
                // customLabel.Text still has MaxWordLength tokens after truncation, so a long text
                // still passes this check. The popup receives the full Text, not the shortened
                // one.
                if (customLabel.Text.Split().Length >= MaxWordLength)
                {
                    PopupNavigation.Instance.PushAsync(new NotesForPatients(Text));
               }
        }
    }
}
