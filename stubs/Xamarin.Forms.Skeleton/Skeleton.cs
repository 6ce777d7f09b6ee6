// Stand-in for Xamarin.Forms.Skeleton: the attached skeleton settings FentaRia's views set while
// their data loads. There is no screen, so the values are only stored; nothing is drawn.
using Xamarin.Forms.Skeleton.Animations;

namespace Xamarin.Forms.Skeleton
{
    public static class Skeleton
    {
        public static readonly BindableProperty IsParentProperty =
            BindableProperty.CreateAttached("IsParent", typeof(bool), typeof(Skeleton), false);

        /// <summary>
        /// Setting IsBusy only stores the value here, while Xamarin.Forms.Skeleton reacts to each
        /// change by starting or stopping the view's skeleton look and its animation.
        /// </summary>
        public static readonly BindableProperty IsBusyProperty =
            BindableProperty.CreateAttached("IsBusy", typeof(bool), typeof(Skeleton), false);

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(Skeleton), Color.Default);

        /// <summary>
        /// The animation is only stored and never run, unlike in the library, where it plays while
        /// IsBusy is true.
        /// </summary>
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.CreateAttached("Animation", typeof(BaseAnimation), typeof(Skeleton), null);

        public static bool GetIsBusy(BindableObject view) => (bool)view.GetValue(IsBusyProperty);
        public static void SetIsBusy(BindableObject view, bool value) => view.SetValue(IsBusyProperty, value);

        public static Color GetBackgroundColor(BindableObject view) => (Color)view.GetValue(BackgroundColorProperty);
        public static void SetBackgroundColor(BindableObject view, Color value) => view.SetValue(BackgroundColorProperty, value);
    }

    /// <summary>The shimmer effect placed in a view's Effects; it has no platform part here.</summary>
    public class SkeletonEffect : RoutingEffect
    {
        public SkeletonEffect() : base("Xamarin.Forms.Skeleton.SkeletonEffect")
        {
        }

        public bool IsParentContainer { get; set; }
        public bool IsRunning { get; set; }
    }

    public class BoolNegationConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => !(value is bool b && b);

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => !(value is bool b && b);
    }
}

namespace Xamarin.Forms.Skeleton.Animations
{
    using Xamarin.Forms.Xaml;

    public enum AnimationTypes
    {
        Fade
    }

    /// <summary>A skeleton animation: which kind runs while the view is busy.</summary>
    public class BaseAnimation
    {
        public BaseAnimation(AnimationTypes type)
        {
            Type = type;
        }

        public AnimationTypes Type { get; }
    }

    public class DefaultAnimationExtension : IMarkupExtension<BaseAnimation>
    {
        public AnimationTypes Source { get; set; }

        public BaseAnimation ProvideValue(System.IServiceProvider serviceProvider) => new BaseAnimation(Source);

        object IMarkupExtension.ProvideValue(System.IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
