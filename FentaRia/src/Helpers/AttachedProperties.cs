/*
 * Defines an attached double property for ProgressBar: setting or binding it animates the bar
 * toward the new value rather than jumping there.
 */
using Xamarin.Forms;

namespace FentaRia.Helpers
{
    public static class AttachedProperties
    {
        public static BindableProperty AnimatedProgressProperty = BindableProperty
            .CreateAttached("AnimatedProgress", typeof(double), typeof(ProgressBar), default(double), BindingMode.TwoWay, null, (b, o, n) => ProgressBarProgressChanged((ProgressBar)b, (double)n), null, null, null);

        static void ProgressBarProgressChanged(ProgressBar progressBar, double progress)
        {
            // Cancelling first stops a running tween, so a quick second change animates from the
            // current position; each move takes 800 ms with SinOut easing.
            progressBar.CancelAnimations();
            progressBar.ProgressTo(progress, 800, Easing.SinOut);
        }
    }
}
