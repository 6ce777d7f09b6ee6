/*
 * A header view that copies each bindable property into a named element from its XAML: the title
 * into TitleLabel, Image into Button and ImageHeader into BtnImageHeader. Each copy happens in a
 * property-changed callback, so the elements change only when a bound or assigned value changes.
 * ClickCommand has no callback and only holds the command set on it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FentaRia.ContentViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BackButtonContentView : ContentView
    {
        /// <summary>
        /// The default is an empty string, so the getter returns "" rather than null until a value
        /// is set. The callback does not run for this default, so TitleLabel keeps its XAML text
        /// until TitleText changes.
        /// </summary>
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create("TitleText", typeof(string), typeof(BackButtonContentView), "", BindingMode.TwoWay, propertyChanged: BackButtonContentView.TitleTextPropertyChanged);
        public string TitleText { get { return this.GetValue(BackButtonContentView.TitleTextProperty)?.ToString(); } set { this.SetValue(BackButtonContentView.TitleTextProperty, value); } }
        private static void TitleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // The cast skips the update if the callback receives an object of another type.
            var control = bindable as BackButtonContentView;
            if (control != null)
            {
                control.TitleLabel.Text = newValue?.ToString();
            }
        }

        public static readonly BindableProperty ImageProperty = BindableProperty.Create("Image", typeof(ImageSource), typeof(BackButtonContentView), null, BindingMode.TwoWay, propertyChanged: BackButtonContentView.ImagePropertyChanged);
        public ImageSource Image { get { return GetValue(BackButtonContentView.ImageProperty) as ImageSource; } set { this.SetValue(BackButtonContentView.ImageProperty, value); } }
        private static void ImagePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as BackButtonContentView;
            if (control != null)
            {
                // A null value clears the button image.
                control.Button.Source = newValue as ImageSource;
            }
        }

        public static readonly BindableProperty ImageHeaderProperty = BindableProperty.Create("ImageHeader", typeof(ImageSource), typeof(BackButtonContentView), null, BindingMode.TwoWay, propertyChanged: BackButtonContentView.ImageHeaderPropertyChanged);
        public ImageSource ImageHeader { get { return GetValue(BackButtonContentView.ImageHeaderProperty) as ImageSource; } set { this.SetValue(BackButtonContentView.ImageHeaderProperty, value); } }
        private static void ImageHeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = bindable as BackButtonContentView;
            if (control != null)
            {
                // Sets the separate header image, which is independent of the back button's
                // Source.
                control.BtnImageHeader.Source = newValue as ImageSource;
            }
        }

        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create("ClickCommand", typeof(System.Windows.Input.ICommand), typeof(BackButtonContentView), null, BindingMode.TwoWay);
        public System.Windows.Input.ICommand ClickCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        public BackButtonContentView()
        {
            // Creates TitleLabel, Button and BtnImageHeader, which the callbacks write to.
            InitializeComponent();
        }
    }
}
