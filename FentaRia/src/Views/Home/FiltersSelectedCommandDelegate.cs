/*
 * Callback type for filter selection, passed one object command parameter.
 */
namespace FentaRia.Views.Home
{
    public delegate void FiltersSelectedCommandDelegate(object objCommandParameter);
}
