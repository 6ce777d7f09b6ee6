/*
 * Gives a Frame a fixed border colour once it is tapped. On attach it adds a tap recognizer whose
 * handler sets the tapped frame's BorderColor, and the behavior never sets the colour back.
 */
using System;
using Xamarin.Forms;

namespace FentaRia.Behaviors
{
    public class FrameBorderColorBehavior : Behavior<Frame>
    {
        protected override void OnAttachedTo(Frame bindable)
        {
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += delegate (object s, EventArgs e) {
                ((Frame)s).BorderColor = Color.FromHex("#5705DB");
            };
            bindable.GestureRecognizers.Add(tapGestureRecognizer);
            base.OnAttachedTo(bindable);
        }

        private void FrameFocouse(object sender, FocusEventArgs e)
        {
          
        }

        protected override void OnDetachingFrom(Frame bindable)
        {
            base.OnDetachingFrom(bindable);
        }
    }
}
