using Android.Content;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom progress bar renderer.
    /// </summary>
    public class CustomProgressBarRenderer: ProgressBarRenderer
	{
        public CustomProgressBarRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// On element changed.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<ProgressBar> e)
		{
			base.OnElementChanged(e);
            // Sets the vertical scale to 1, which keeps the bar at its natural thickness.
            Control.ScaleY = 1;
        }
	}
}
