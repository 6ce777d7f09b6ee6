using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Widget;
using AndroidX.Core.Content;
using FentaRia.CustomControl;
using FentaRia.Droid.CustomRenderer;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Native entry rederer.
    /// </summary>
    class NativeEntryRederer : EntryRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FentaRia.Droid.CustomRenderer.NativeEntryRederer"/> class.
        /// </summary>
        /// <param name="context">Context.</param>
        public NativeEntryRederer(Context context) : base(context)
        {
            // Turning off AutoPackage stops the base renderer from wrapping the native control in
            // an extra container.
            this.AutoPackage = false;
        }

        /// <summary>
        /// On element changed.
        /// </summary>
        /// <param name="e">E.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // The visible-password variation turns off keyboard suggestions and autocorrect by
                // default.
                this.Control.InputType = Android.Text.InputTypes.TextVariationVisiblePassword;
                this.Control.Gravity = Android.Views.GravityFlags.CenterVertical;
                // Remove Android Entry default Bottom line
                // By put app:LineColor="White" into the XML code
                // 1. the Bottom line is located below the text line
                // 2. Will cover the Default Bottom line of the Andriod Entry default Bottom line
                // Due the above reason, we need to remove the original Andriod Entry default Bottom line
                Control.SetBackgroundColor(Android.Graphics.Color.Transparent); // Edited

                // The flags are applied in order and each input type replaces the one before. If
                // several are set, the last true one wins: IsOnlyDecimal overrides password,
                // numbers and caps.
                NativeEntry nativeEntry = (NativeEntry)Element;
                if (nativeEntry.IsAllLetersCap)
                {
                    // Cap characters capitalises every letter typed, not just the first letter.
                    this.Control.InputType = Android.Text.InputTypes.ClassText | InputTypes.TextFlagCapCharacters;
                }

                if (nativeEntry.IsOnlyNumbers)
                {
                    this.Control.InputType = Android.Text.InputTypes.ClassNumber;
                }

                if (nativeEntry.IsCustomtPassword)
                {
                    this.Control.InputType = InputTypes.ClassText | InputTypes.TextVariationPassword;
                }


                if (nativeEntry.IsTxtSearchMember)
                {
                    // Padding is in raw pixels, not dp. The 80 px left inset leaves room for a
                    // search icon drawn over the field.
                    Control.SetPadding(80, 10, 25, 10);
                }

                if (nativeEntry.IsOnlyDecimal)
                {
                    // The phone class allows digits plus symbols such as '.', '+' and '-', which a
                    // number-only keyboard does not offer.
                    this.Control.InputType = Android.Text.InputTypes.ClassPhone;
                }

                if (nativeEntry.IsHideBG)
                {
                    Control.SetPadding(20, 0, 25, 0);
                    Control.Background = new Android.Graphics.Drawables.ColorDrawable(Android.Graphics.Color.Transparent);
                }

                // This is checked after IsHideBG, so when both are set the popup background and
                // its padding win.
                if (nativeEntry.IsShowBG)
                {
                    Control.Background = ContextCompat.GetDrawable(Context, Resource.Drawable.btnPopup);
                    Control.SetPadding(20, 10, 25, 10);

                }
            }

        }
    }
}
