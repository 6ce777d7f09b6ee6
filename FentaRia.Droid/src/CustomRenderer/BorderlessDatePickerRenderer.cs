/*
 * Renders BorderlessDatePicker with no background, margins or padding on its native view, and
 * opens its own themed date dialog whose buttons write the picked date back to the shared element.
 * OnElementChanged keeps _element pointing at the element attached last, and the dialog handlers
 * act on that field. On OK the date goes to NullableDate as well as Date; on Cancel only focus is
 * cleared.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.Widget;
using Android.Content;
using Android.Graphics.Drawables;
using FentaRia.CustomControl;
using Java.Lang;
using View = Android.Views.View;
using Android.Views;
using FentaRia.Interfaces;

[assembly: ExportRenderer(typeof(BorderlessDatePicker), typeof(FentaRia.Droid.CustomRenderer.BorderlessDatePickerRenderer))]
namespace FentaRia.Droid.CustomRenderer
{
    public class BorderlessDatePickerRenderer : Xamarin.Forms.Platform.Android.DatePickerRenderer
    {
        /// <summary>
        /// Set from e.NewElement on every OnElementChanged; the dialog handlers below read this
        /// field rather than the base Element property.
        /// </summary>
        protected Xamarin.Forms.DatePicker _element;

        public BorderlessDatePickerRenderer(Context context) : base(context)
        {

        }


        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.DatePicker> e)
        {
            base.OnElementChanged(e);

            // Styling is applied only on the first attach; a later element swap updates
            // _element.
            if (e.OldElement is null)
            {
                Control.Background = null;

                // The copy keeps the current width and height while the margins are zeroed; the
                // same object goes to the renderer and to Control, and padding is zeroed on both
                // so the text sits at the element's edge.
                var layoutParams = new MarginLayoutParams(Control.LayoutParameters);
                layoutParams.SetMargins(0, 0, 0, 0);
                LayoutParameters = layoutParams;

                Control.LayoutParameters = layoutParams;
                Control.SetPadding(0, 0, 0, 0);
                SetPadding(0, 0, 0, 0);


                _element = e.NewElement;
            }
            else
            {
                _element = e.NewElement;
            }
        }

        protected override Android.App.DatePickerDialog CreateDatePickerDialog(int year, int month, int day)
        {
            // The date-set listener copies the picked date to Date and reports the element as no
            // longer focused through SetValueFromRenderer, which writes IsFocused from the native
            // side.
            var dialog = new Android.App.DatePickerDialog(Context, Resource.Style.DatePickerStyle,
                new EventHandler<Android.App.DatePickerDialog.DateSetEventArgs>((o, e) =>
                {
                    _element.Date = e.Date;
                    ((IElementController)_element).SetValueFromRenderer(Xamarin.Forms.VisualElement.IsFocusedPropertyKey, false);
                }), year, month, day);
            dialog.SetButton((int)DialogButtonType.Positive, Context.Resources.GetString(Android.Resource.String.Ok), new EventHandler<Android.Content.DialogClickEventArgs>(OnOk));
            dialog.SetButton((int)DialogButtonType.Negative, Context.Resources.GetString(Android.Resource.String.Cancel), new EventHandler<Android.Content.DialogClickEventArgs>(OnCancel));
            return dialog;
        }

        void OnCancel(object sender, Android.Content.DialogClickEventArgs e)
        {
            _element.Unfocus();
        }

        void OnOk(object sender, Android.Content.DialogClickEventArgs e)
        {
            var dialog = (Android.App.DatePickerDialog)sender;
            var newDate = dialog.DatePicker.DateTime;

            var baseElement = _element as BorderlessDatePicker;
            // Only a BorderlessDatePicker has NullableDate; a plain DatePicker gets Date alone.
            if(baseElement != null) baseElement.NullableDate = newDate;

            _element.Date = newDate;
            _element.Unfocus();
        }
    }
}
