/*
 * Cell renderer that creates each cell through the base ViewCellRenderer, then gives the
 * containing Android ListView a transparent selector and cache color hint, so tapped rows show no
 * highlight color.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Xamarin.Forms.Platform.Android;
using Xamarin.Forms;
using System.Windows;

namespace FentaRia.Droid.CustomRenderer
{
    /// <summary>
    /// Custom view cell renderer.
    /// </summary>
    public class NativeViewCellRenderer : ViewCellRenderer
    {
        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, Android.Content.Context context)
        {
            var nativeCell = base.GetCellCore(item, convertView, parent, context);

            // Only a native ListView parent is changed. The same values are set again for every
            // cell the list requests.
            if (parent is global::Android.Widget.ListView listView)
            {
                listView.SetSelector(global::Android.Resource.Color.Transparent);
                listView.CacheColorHint = Android.Graphics.Color.Transparent;
            }

            return nativeCell;
        }
    }
}
