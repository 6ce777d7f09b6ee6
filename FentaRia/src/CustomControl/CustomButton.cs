using Xamarin.Forms;

namespace FentaRia.CustomControl
{
    /// <summary>
    /// Button with an elevation and a custom background and border; the platform renderer draws
    /// them from these properties.
    /// </summary>
    public class CustomButton : Button
    {
        public static readonly BindableProperty ElevationProperty =
        BindableProperty.Create(nameof(Elevation), typeof(float), typeof(CustomButton), 0f);

        public static readonly BindableProperty CustomBackgroundColorProperty =
        BindableProperty.Create(nameof(CustomBackgroundColor), typeof(Color), typeof(CustomButton), Color.Default);

        public static readonly BindableProperty CustomBorderColorProperty =
        BindableProperty.Create(nameof(CustomBorderColor), typeof(Color), typeof(CustomButton), Color.Default);

        public static readonly BindableProperty CustomBorderRadiusProperty =
        BindableProperty.Create(nameof(CustomBorderRadius), typeof(double), typeof(CustomButton), 0d);

        public static readonly BindableProperty CustomBorderWidthProperty =
        BindableProperty.Create(nameof(CustomBorderWidth), typeof(double), typeof(CustomButton), 0d);

        public float Elevation
        {
            get { return (float)GetValue(ElevationProperty); }
            set { SetValue(ElevationProperty, value); }
        }

        public Color CustomBackgroundColor
        {
            get { return (Color)GetValue(CustomBackgroundColorProperty); }
            set { SetValue(CustomBackgroundColorProperty, value); }
        }

        public Color CustomBorderColor
        {
            get { return (Color)GetValue(CustomBorderColorProperty); }
            set { SetValue(CustomBorderColorProperty, value); }
        }

        public double CustomBorderRadius
        {
            get { return (double)GetValue(CustomBorderRadiusProperty); }
            set { SetValue(CustomBorderRadiusProperty, value); }
        }

        public double CustomBorderWidth
        {
            get { return (double)GetValue(CustomBorderWidthProperty); }
            set { SetValue(CustomBorderWidthProperty, value); }
        }

        /// <summary>
        /// The text size under its platform name; it is the button's FontSize.
        /// </summary>
        public double TextSize
        {
            get { return FontSize; }
            set { FontSize = value; }
        }
    }
}
