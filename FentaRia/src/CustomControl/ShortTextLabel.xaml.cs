/*
 * Shows a text cut to its first MaxWordLength words when it has at least that many
 * whitespace-separated pieces, with a second label that toggles between the cut and the full text
 * when tapped. Setting Text copies it into customLabel. If it is long enough, it then sets
 * ShortTextVisible, whose setter re-renders both labels through ShortTextPropertyChanged, and the
 * tap handler flips that flag. ReadMoreText and TextColor only push their values into the child
 * labels.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace FentaRia.CustomControl
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ShortTextLabel : ContentView
	{
		public ShortTextLabel()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Static, so one limit is shared by every instance; changing it re-renders nothing until
		/// Text changes or a label is tapped.
		/// </summary>
		public static int MaxWordLength { get; set; } = 3;
		public static readonly BindableProperty TextProperty =
		BindableProperty.Create("Text",
		typeof(string),
		typeof(Label),
		propertyChanged: TextPropertyChanged);

		public static readonly BindableProperty ReadMoreTextProperty =
		BindableProperty.Create("ReadMoreText",
		typeof(string),
		typeof(Label),
		propertyChanged : ReadMorePropertyChanged);

		private static void ReadMorePropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (ShortTextLabel)bindable;
			if (newValue != null)
				control.lblReadMore.Text= (string)newValue;
		}
		public static readonly BindableProperty ColorProperty =
		BindableProperty.Create("TextColor",
		typeof(Color),
		typeof(Label),
		propertyChanged: ColorPropertyChanged);

		private static void ColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (ShortTextLabel)bindable;
			if (newValue != null)
			{
				control.customLabel.TextColor = (Color)newValue;
				control.lblReadMore.TextColor= (Color)newValue;
			}
		}
		public string ReadMoreText
		{
			get => (string)GetValue (ReadMoreTextProperty);
			set => SetValue (ReadMoreTextProperty, value);
		}
		public string Text
		{
			get => (string)GetValue(TextProperty);
			set => SetValue(TextProperty, value);
		}
		public Color TextColor
		{
			get => (Color)GetValue(ColorProperty);
			set => SetValue(ColorProperty, value);
		}

		private static void TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var control = (ShortTextLabel)bindable;
			if (newValue != null)
			{
				control.customLabel.Text = (string)newValue;
				// Split() with no arguments splits on whitespace and keeps empty pieces, so "a  b"
				// with two spaces counts as three.
				if (control.customLabel.Text.Split().Length >= MaxWordLength)
				{
					// The setter re-renders even when the flag is already true, so with a limit of
					// 3, "one two three four" is shown as "one two three".
					control.ShortTextVisible = true;
					control.ReadMoreLabel = true;
					control.lblReadMore.Text = "Read more";
				}
				else
				{
					control.lblReadMore.Text = "";
				}
			}
		}

		bool _shortTextVisible;
		public bool ReadMoreLabel { get; set; }

		public  bool ShortTextVisible
		{

			get => _shortTextVisible;
			set
			{
				_shortTextVisible = value;
				ShortTextPropertyChanged();
			}
		}

		/// <summary>
		/// Reads the bound Text rather than customLabel.Text, so the full string is still available
		/// after truncation and can be restored.
		/// </summary>
		void ShortTextPropertyChanged()
		{
			if (Text != null && Text.Split().Length >= MaxWordLength)
			{
				if (ShortTextVisible)
				{
					customLabel.Text = String.Join(" ", Text.Split().Take(MaxWordLength));
					lblReadMore.TextDecorations = TextDecorations.None;
					lblReadMore.Text = "Read more";
				}
				else
				{
					customLabel.Text = Text;
					lblReadMore.Text = "Show less";
					lblReadMore.TextDecorations = TextDecorations.Underline;
				}
			}
			else
			{
				lblReadMore.Text = string.Empty;
			}
		}
		void TapGestureRecognizer_Tapped(object sender, EventArgs e)
		{
			// While the text is cut, customLabel holds exactly MaxWordLength pieces, so this check
			// still passes and the next tap restores the full text.
			if (customLabel.Text != null && customLabel.Text.Split().Length >= MaxWordLength)
			{
				ShortTextVisible = !ShortTextVisible;
			}
		}
	}
}
