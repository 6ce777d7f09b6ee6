using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Stack layout whose platform renderer paints a horizontal gradient from StartColor to
    /// EndColor behind its children.
    /// </summary>
    public class GradientColorStack : StackLayout
    {
        public static readonly BindableProperty StartColorProperty =
        BindableProperty.Create(nameof(StartColor), typeof(Color), typeof(GradientColorStack), Color.Default);

        public static readonly BindableProperty EndColorProperty =
        BindableProperty.Create(nameof(EndColor), typeof(Color), typeof(GradientColorStack), Color.Default);

        public Color StartColor
        {
            get { return (Color)GetValue(StartColorProperty); }
            set { SetValue(StartColorProperty, value); }
        }

        public Color EndColor
        {
            get { return (Color)GetValue(EndColorProperty); }
            set { SetValue(EndColorProperty, value); }
        }
    }
}
