/*
 * Renders LongPressButton by listening to raw touch events on the native button and passing the
 * start and end of each press to the shared element.
 */
using System;
using Android.Content;
using FentaRia.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(LongPressButton), typeof(FentaRia.Droid.CustomRenderer.LongPressButtonRenderer))]
namespace FentaRia.Droid.CustomRenderer
{
    public class LongPressButtonRenderer : ButtonRenderer
    {
        public LongPressButtonRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            // The as cast yields null when the element is a plain Button or is being detached; the
            // handler then ignores every touch.
            LongPressButton customButton = e.NewElement as LongPressButton;
            // Down, Up and Cancel are forwarded; both Up and Cancel end the gesture with
            // OnReleased.
            Control.Touch += (object sender, Android.Views.View.TouchEventArgs args) =>
            {
                if (customButton != null)
                {
                    // Move events match neither branch, so a finger sliding across the button ends
                    // the press only when Android reports Up or Cancel.
                    if (args.Event.Action == Android.Views.MotionEventActions.Down)
                    {
                        customButton.OnPressed();
                    }
                    else if (args.Event.Action == Android.Views.MotionEventActions.Up
                        || args.Event.Action == Android.Views.MotionEventActions.Cancel)
                    {
                        customButton.OnReleased();
                    }
                }
            };
        }
    }
}
