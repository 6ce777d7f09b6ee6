using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom web view renderer.
    /// </summary>
    public class CustomWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Null when the renderer is created with a context that is not an Activity.
        /// </summary>
        private Activity mContext;

        /// <summary>
        /// Zooms the web view client.
        /// </summary>
        private class ZoomWebViewClient : WebViewClient
        {
            /// <summary>
            /// Every link opens inside this same web view instead of handing off to an external
            /// browser.
            /// </summary>
            public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request)
            {
                view.LoadUrl(request.Url.ToString());
                // Returning true tells the WebView this client handled the request itself.
                return true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:FentaRia.Droid.CustomRenderer.CustomWebViewRenderer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public CustomWebViewRenderer(Context context) : base(context)
        {
            this.mContext = context as Activity;
        }

        /// <summary>
        /// On element changed.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.WebView> e)
        {
            try
            {
                base.OnElementChanged(e);
                // The native view is built here only when the base renderer has not already
                // created one.
                if (Control == null)
                {
                    Android.Webkit.WebView nativeWebView = new Android.Webkit.WebView(mContext);
                    nativeWebView.VerticalScrollBarEnabled = true;
                    nativeWebView.HorizontalScrollBarEnabled = true;
                    nativeWebView.SetWebViewClient(new ZoomWebViewClient());
                    SetNativeControl(nativeWebView);
                    // Only URL sources are loaded. HTML and other sources are not.
                    if (Element.Source is UrlWebViewSource urlSource)
                    {
                        Control.LoadUrl(urlSource.Url);
                    }
                }
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Dispatchs the touch event.
        /// </summary>
        /// <returns><c>true</c>, if touch event was dispatched, <c>false</c> otherwise.</returns>
        /// <param name="e">E.</param>
        public override bool DispatchTouchEvent(Android.Views.MotionEvent e)
        {
            // Stops parents such as scroll views from taking over gestures, so the web view
            // scrolls and zooms by itself.
            Parent.RequestDisallowInterceptTouchEvent(true);
            return base.DispatchTouchEvent(e);
        }
    }
}
