// Stand-in for Xamarin.CommunityToolkit's TouchEffect: the attached touch settings FentaRia's views
// set. Setting Command makes a tap on the view run it (through a tap gesture, the way this host
// delivers touches); the pressed/normal looks are only stored, as there is no screen.
using System.Windows.Input;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Effects
{
    public static class TouchEffect
    {
        public static readonly BindableProperty NativeAnimationProperty =
            BindableProperty.CreateAttached("NativeAnimation", typeof(bool), typeof(TouchEffect), false);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(TouchEffect), null,
                propertyChanged: (b, o, n) => AttachTap(b as View));

        /// <summary>
        /// PressedOpacity and the pressed and normal background colours are only stored here, while
        /// the toolkit's TouchEffect animates the view to them when it is pressed and released.
        /// </summary>
        public static readonly BindableProperty PressedOpacityProperty =
            BindableProperty.CreateAttached("PressedOpacity", typeof(double), typeof(TouchEffect), 1.0);

        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.CreateAttached("PressedBackgroundColor", typeof(Color), typeof(TouchEffect), Color.Default);

        public static readonly BindableProperty NormalBackgroundColorProperty =
            BindableProperty.CreateAttached("NormalBackgroundColor", typeof(Color), typeof(TouchEffect), Color.Default);

        /// <summary>The tap gesture added to a view to carry its touches to Command.</summary>
        private static readonly BindableProperty TapProperty =
            BindableProperty.CreateAttached("Tap", typeof(TapGestureRecognizer), typeof(TouchEffect), null);

        public static bool GetNativeAnimation(BindableObject view) => (bool)view.GetValue(NativeAnimationProperty);
        public static void SetNativeAnimation(BindableObject view, bool value) => view.SetValue(NativeAnimationProperty, value);

        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);
        public static void SetCommand(BindableObject view, ICommand value) => view.SetValue(CommandProperty, value);

        public static double GetPressedOpacity(BindableObject view) => (double)view.GetValue(PressedOpacityProperty);
        public static void SetPressedOpacity(BindableObject view, double value) => view.SetValue(PressedOpacityProperty, value);

        public static Color GetPressedBackgroundColor(BindableObject view) => (Color)view.GetValue(PressedBackgroundColorProperty);
        public static void SetPressedBackgroundColor(BindableObject view, Color value) => view.SetValue(PressedBackgroundColorProperty, value);

        public static Color GetNormalBackgroundColor(BindableObject view) => (Color)view.GetValue(NormalBackgroundColorProperty);
        public static void SetNormalBackgroundColor(BindableObject view, Color value) => view.SetValue(NormalBackgroundColorProperty, value);

        private static void AttachTap(View view)
        {
            if (view == null || view.GetValue(TapProperty) != null)
                return;
            var tap = new TapGestureRecognizer();
            view.SetValue(TapProperty, tap);
            // A tap runs Command with null as its parameter through the TapGestureRecognizer added
            // to the view. The toolkit's TouchEffect instead handles touches in its platform
            // effect and passes its CommandParameter.
            tap.Tapped += (s, e) =>
            {
                var command = GetCommand(view);
                if (command != null && command.CanExecute(null))
                    command.Execute(null);
            };
            view.GestureRecognizers.Add(tap);
        }
    }
}
