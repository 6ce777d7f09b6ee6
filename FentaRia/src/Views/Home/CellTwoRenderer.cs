using FentaRia.CustomControl;

namespace FentaRia.Views.Home
{
    /// <summary>
    /// Second cell of the favourite doctors list; the page keeps a field of this type.
    /// </summary>
    public class CellTwoRenderer : NativeViewCell
    {
    }
}
