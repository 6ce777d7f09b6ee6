/*
 * Frame renderer that only forwards element changes to the Xamarin.Forms base FrameRenderer, so
 * frames it renders look and behave like the default.
 */
using Android.OS;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
	/// <summary>
	/// Custom frame renderer.
	/// </summary>
	public class CustomFrameRenderer : FrameRenderer
	{
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
		{
			base.OnElementChanged(e);
            
        }
      
	}
}
