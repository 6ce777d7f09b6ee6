/*
 * A Button that raises Pressed and Released events and, on release, checks a public stopwatch to
 * remind the user after a hold of more than ten seconds.
 */
using Xamarin.Forms;
using Xamarin.Essentials;
using System;
using System.Diagnostics;

namespace FentaRia.Interfaces
{
    public class LongPressButton : Xamarin.Forms.Button
    {
        public event EventHandler Pressed;
        public event EventHandler Released;
        public Stopwatch timer = new Stopwatch();

        public virtual void OnPressed()
        {
            Pressed?.Invoke(this, EventArgs.Empty);

        }

        public virtual void OnReleased()
        {
            Released?.Invoke(this, EventArgs.Empty);
            // Elapsed milliseconds are turned into seconds: for example, 12,000 ms becomes 12 s,
            // which is over 10, so the alert shows. Stop does not reset the stopwatch, so the time
            // adds up across presses unless it is reset.
            double s = (timer.ElapsedMilliseconds * 0.001);
            if (s > 10)
            {
                // The alert is not awaited, so release handling carries on while it is shown.
                Xamarin.Forms.Application.Current.MainPage.DisplayAlert("Reminder", "10 seconds Done", "OK");
                timer.Stop();
            }
            timer.Stop();


        }
    }
}
