/*
 * Registered for every Entry, this renderer clears the native background on first attach and
 * blocks the text selection menu: long clicks are turned off, and a selection callback that
 * refuses to create the action mode is set on each element change.
 */
using System;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using Android.Graphics.Drawables;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Content;
using Android.Views.Accessibility;
using Android.Views;
using Java.Lang;


[assembly: ExportRenderer(typeof(Entry), typeof(FentaRia.Droid.CustomRenderer.BorderlessEntryRendererWithoutPaste))]
namespace FentaRia.Droid.CustomRenderer
{
    [Obsolete]
    public class BorderlessEntryRendererWithoutPaste : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (e.OldElement is null)
            {
                Control.Background = null;
            }
            if (Control != null)
            {
                Control.CustomSelectionActionModeCallback = new Callback();
                Control.LongClickable = false;
            }
        }
    }

    /// <summary>
    /// Returning false from OnCreateActionMode cancels the action mode, so no cut, copy or paste
    /// menu opens.
    /// </summary>
    public class Callback : Java.Lang.Object, ActionMode.ICallback
    {
        public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
        {
            return false;
        }

        public bool OnCreateActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }

        public void OnDestroyActionMode(ActionMode mode)
        {

        }

        public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
        {
            return false;
        }
    }
}
