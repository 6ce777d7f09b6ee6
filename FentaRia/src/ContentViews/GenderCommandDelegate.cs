/*
 * Callback type for gender choice; its parameter is a string, not an object.
 */
namespace FentaRia.ContentViews
{
    public delegate void GenderCommandDelegate(string objCommandParameter);
}
