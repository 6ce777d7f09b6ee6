namespace FentaRia.Views
{
    using Xamarin.Forms;

    public class CustomWebView : WebView
    {
        /// <summary>
        /// The property binds two-way by default, so changes made by the view flow back to the
        /// bound source.
        /// </summary>
        public static readonly BindableProperty UrlProperty = BindableProperty.Create(
            nameof(Url),
            typeof(string),
            typeof(CustomWebView),
            defaultBindingMode: BindingMode.TwoWay);

        public string Url
        {
            get => (string)GetValue(UrlProperty);
            set => SetValue(UrlProperty, value);
        }
    }
}
