using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Java.Interop;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Date picker ctrl renderer.
    /// </summary>
    public class DatePickerCtrlRenderer:DatePickerRenderer
    {
        
    }
}
