namespace FentaRia.Views
{
    using System;
    using Xamarin.Forms;

    public class CustomWebView : WebView
    {
        public event EventHandler Pressed;
        public event EventHandler Released;

        /// <summary>
        /// Raised by the platform when a touch on the page starts.
        /// </summary>
        public virtual void OnPressed()
        {
            Pressed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Raised by the platform when that touch ends.
        /// </summary>
        public virtual void OnReleased()
        {
            Released?.Invoke(this, EventArgs.Empty);
        }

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
