/*
 * Renders a hyperlinkable label whose text is HTML. The tags are removed, and Android auto-linking
 * turns URLs, email addresses, phone numbers and map addresses in the remaining text into tappable
 * links.
 */
using Android.Content;
using Android.Text.Method;
using Android.Text.Util;
using Android.Widget;
using FentaRia.Interfaces;
using Xamarin.Forms.Platform.Android;
using AColor = Android.Graphics.Color;
using Linkify = Android.Text.Util.Linkify;
using Xamarin.Forms;
using View = Android.Views.View;
using FentaRia.Droid.CustomRenderer;

namespace FentaRia.Droid.CustomRenderer
{
    public class HyperlinkLabel : CustomLabelRenderer
    {
        public HyperlinkLabel(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // A direct cast: a non-HyperlinkableLabel element throws, while a null element reaches
            // the check below.
            var element = (HyperlinkableLabel)this.Element;

            if (element == null)
            {
                return;
            }

            Control.AutoLinkMask = MatchOptions.All;

            if (element.Text != null)
            {
                // FromHtml in legacy mode followed by ToString drops all markup, so only the plain
                // text is shown and linked.
                Control.SetText(Android.Text.Html.FromHtml(element.Text, Android.Text.FromHtmlOptions.ModeLegacy).ToString(), TextView.BufferType.Spannable);
            }
        }
    }
}
